/*
 * Lets the player drag a bomb with the pointer and fling it: each drag frame moves the bomb under
 * the pointer and stores the pointer velocity in motionVector, and the throw adds motionVector *
 * dragBoost as a force. The throw comes on release, when the pointer goes below dzY, or when the
 * bomb touches the DropZone, and canDrag then stays false so the bomb cannot be grabbed again. No
 * drag starts once PauseGame reports the game ended.
 */
using UnityEngine;

public class DragBomb : MonoBehaviour {
	
	
	private Transform toDrag;
	private bool dragging = false;
	private Vector3 offset;
	private RaycastHit hit;
	private Vector3 v3;
	private Vector3 lastTouch;
	private Vector3 currentTouch;
	public Vector3 motionVector;
	public float dragBoost = 20f;
	public string rayTag = string.Empty;
	private bool canDrag = true;
	public Vector3 startPosition;
	public float yPosition;
	private bool dzExit;
	private GameObject pauseObject;
	private GameObject dropZone;
	private float dzY;
	private bool purkanPaikka;
	
	void Start()
	{
		Input.multiTouchEnabled = false;
		pauseObject = GameObject.FindWithTag("pauseButton");
		dropZone = GameObject.FindWithTag("DropZone");
		if(dropZone!=null)
		{
			// dzY lies 8 world units below the DropZone, and a pointer under it ends the drag.
			dzY = dropZone.transform.position.y - 8;
		}
	}
	
	void FixedUpdate()
	{
		// An upward-moving bomb above y = 90 is stopped, which caps how high a throw goes.
		if(GetComponent<Rigidbody>().velocity.y >0)
		{
			if(gameObject.transform.position.y > 90) 	
			{		
				purkanPaikka = true;			
				GetComponent<Rigidbody>().velocity = Vector3.zero;
				purkanPaikka = false;
			}
		}
		
		if(dragging)
		{
			if(Camera.main.ScreenToWorldPoint(new Vector3(0, Input.mousePosition.y, 0)).y < dzY)
			{
				dragging = false;
				canDrag = false;		
				GetComponent<Rigidbody>().AddForce(motionVector * dragBoost);
			}
		}
	}
	
	void OnMouseDown()
	{
		if(!pauseObject.GetComponent<PauseGame>().IsEnded())
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit)&& canDrag)
			{
		
				
				// A kinematic body ignores AddForce, so the later throw needs isKinematic off.
				GetComponent<Rigidbody>().isKinematic=false;
					GetComponent<Collider>().isTrigger=false;
				
					dragging = true;
				dzExit = false;
				
				toDrag = hit.transform;
				
				// offset keeps the grab point fixed relative to the bomb while dragging.
				v3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1);
				v3 = Camera.main.ScreenToWorldPoint(v3);
				startPosition = v3;
				lastTouch = v3;
				offset = toDrag.position - v3;
				
				GetComponent<Rigidbody>().velocity = Vector3.zero;
				
				// Prefab clone names choose the enlarged collider size once grabbed, and other
				// names are only logged.
				if(this.gameObject.name == "Bomb(Clone)")
				{
					SphereCollider sphereCollider = gameObject.GetComponent<SphereCollider>();
					sphereCollider.radius = 3;
				}
				else if(this.gameObject.name == "CEEMAN(Clone)")
				{
					BoxCollider boxCollider = gameObject.GetComponent<BoxCollider>();
					boxCollider.size = new Vector3(7.0f, 4.0f, 1.0f);
				}
				else if(this.gameObject.name == "Dyny(Clone)")
				{
					BoxCollider boxCollider = gameObject.GetComponent<BoxCollider>();
					boxCollider.size = new Vector3(2.7f, 6.5f, 1.0f);
				} else
				{
					Debug.Log(this.gameObject.name);
				}
			}
		}
	}
	
	void OnMouseDrag()
	{
		if(!pauseObject.GetComponent<PauseGame>().IsEnded() && Camera.main.ScreenToWorldPoint(new Vector3(0, Input.mousePosition.y, 0)).y > dzY)
		{
			if(dragging && canDrag)
			{
				v3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1);
				v3 = Camera.main.ScreenToWorldPoint(v3);
				currentTouch = v3;
				
				// Pointer velocity is measured in world units per second: moving 0.5 units in a
				// 1/60 s frame gives (30, 0, 0), and dragBoost 20 turns that into a force of 600.
				motionVector= new Vector3(v3.x-lastTouch.x, v3.y-lastTouch.y,0);
				motionVector*=1/Time.deltaTime;
				
				toDrag.position = v3 + offset;
				lastTouch = currentTouch;
				
				// Zeroing velocity on each drag frame keeps gravity from building up while the
				// bomb is held.
				GetComponent<Rigidbody>().velocity = Vector3.zero;
			}
		} else
		{
			// Crossing dzY or the game ending mid-drag throws the bomb with the last motionVector.
			if(dragging)
			{
				dragging = false;
				canDrag = false;		
				GetComponent<Rigidbody>().AddForce(motionVector * dragBoost);
			}
			
		}
	}
	void OnMouseUp()
	{
		if(!pauseObject.GetComponent<PauseGame>().IsEnded())
		{
			if(dragging)
			{
				dragging = false;
				v3 = Vector3.zero;			
				offset = Vector3.zero;
				canDrag = false;
				
				
				
				if(!dzExit)
				{
					if(!purkanPaikka)
					{
					GetComponent<Rigidbody>().AddForce(motionVector * dragBoost);
					}
				}
			}
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		// DropZone contact ends dragging for good and throws a bomb that is still held, and
		// OnTriggerStay repeats this.
		if(col.tag== "DropZone")
		{
			canDrag =false;
			dzExit = true;
			if(dragging)
			{	
				GetComponent<Rigidbody>().AddForce(motionVector * dragBoost);
				dragging = false;
			}
		}
	}
	
	void OnTriggerStay(Collider col)
	{
		if(col.tag== "DropZone")
		{
			canDrag =false;
			dzExit = true;
			if(dragging)
			{	
				GetComponent<Rigidbody>().AddForce(motionVector * dragBoost);
				dragging = false;
			}
		}
	}
		
}
