/*
 * Spawns copies of a prefab at a fixed interval from one of two spawn points. Start picks the
 * point and the sign of the speed once, and each copy's pykalaScript receives that speed.
 */
using UnityEngine;

public class TestiHihna : MonoBehaviour {
	public bool kaannaSuunta;
	public float nopeus;
	public float spwnAika = 1f;
	public Transform vasenSpwn, oikeaSpwn;
	public Transform hihna;
	float timer;
	Transform position;
	// Use this for initialization
	void Start () {
	if(kaannaSuunta == true) {
			position = oikeaSpwn;
			// Reversing flips the speed passed to every copy, so 3 becomes -3.
			nopeus *= -1;
            }
            else
            {
				position = vasenSpwn;
			}
            transform.position += new Vector3(0, 0.5f, 0);
		}
	
	// Update is called once per frame
	void Update () {
        // The timer adds frame time until it reaches spwnAika. The spawning frame resets it to
        // zero, so any time past the interval is dropped.
        if (timer < spwnAika)
        {
            timer += Time.deltaTime;
        }
        else
        {
			// Copies take this object's rotation.
			var objectRef = Instantiate(hihna, position.position, gameObject.transform.rotation);
			objectRef.GetComponent<pykalaScript>().nopeus = nopeus;
			timer = 0f;
        }
	}
}
