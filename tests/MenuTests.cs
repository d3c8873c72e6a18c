/*
 * Checks what the first start stores and which camera x each menu button moves to. Play goes to
 * 26, NewLevels to 53.8, Back to 0, Settings to -26 and Map to 24.031, and the first three store
 * cameraState 2, 3 and 0.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void StartUpLocksLevelsAndPutsTheCameraBack()
	{
		// A stored cameraState of 2 brings the camera back to 26, the grid that Play also shows.
		PlayerPrefs.SetInt("cameraState", 2);
		Player.Start();
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal(1, PlayerPrefs.GetInt("Ads"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		for(int i = 1; i <= 50; i++)
			Assert.Equal(i == 1 || i == 41 ? 0 : 2, PlayerPrefs.GetInt("Lock" + i));
		Assert.Equal(26, CameraX);
	}

	[Fact]
	public void MenuButtonsMoveTheCameraAndStartTheGame()
	{
		Player.Start();
		Do("click Play", "wait 2");
		Assert.Equal(new Vector3(26, 0, -10), Camera.main.transform.position);
		Assert.Equal(2, PlayerPrefs.GetInt("cameraState"));
		Do("click NewLevels", "wait 2");
		Assert.Equal(53.8f, CameraX);
		Assert.Equal(3, PlayerPrefs.GetInt("cameraState"));
		Do("click Back", "wait 2");
		Assert.Equal(0, CameraX);
		Assert.Equal(0, PlayerPrefs.GetInt("cameraState"));
		Do("click Settings", "wait 2");
		Assert.Equal(-26, CameraX);
		Do("click Back", "wait 2", "click Map");
		Assert.Equal(24.031f, CameraX);
		Do("click Back", "wait 2", "click Start");
		Assert.Equal(1, Scene);
	}
}
