/*
 * Switches the player between a walking object and a flying object on each press of I, read
 * through ControlFreak2 input. Taking off hides the walker, its camera and all Buttons, and places
 * the flyer at the walker's pose plus PosOffset. Landing moves the walker to the flyer's position
 * and restores the buttons according to MainMenuGui.LevelNo. While flying, FixedUpdate passes
 * doubled mouse axes to the third-person camera's RotateCamera.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class FlyControl : MonoBehaviour {


	public GameObject WalkGoku;
	public GameObject FlyGoku;
	public FlyBehaviour _FlyBehaviour;

	public v3rdPersonCamera _3rdPersoncam;

	public ThirdPersonOrbitCam FlyGokuCam;

	public  bl_MiniMap MiniMap;

	int count = 0;
	bool isFly = false;

	public GameObject[] Buttons;

	public Vector3 PosOffset;

	public Animator PlayerAnimator;
	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update ()
    {
		if (ControlFreak2.CF2Input.GetKeyDown(KeyCode.I))
        {
			count++;

			// count becomes 1 on the first press and is reset to 0 on landing, so presses
			// alternate between taking off and landing.
			if (count == 1)
            {

                isFly = true;

                WalkGoku.SetActive (false);

				_3rdPersoncam.enabled = false;


				FlyGoku.transform.position = WalkGoku.transform.position + PosOffset;

				FlyGoku.transform.rotation = WalkGoku.transform.rotation;

				FlyGoku.SetActive (true);

                FlyBehaviour.isFlyButton = true;

                FlyGokuCam.enabled = true;

                foreach (GameObject obj in Buttons)
                {
                    obj.SetActive(false);
                }
            }
            else
            {
                isFly = false;

                count = 0;

                _FlyBehaviour.fly = false;

                FlyGoku.SetActive(false);

                FlyGokuCam.enabled = false;

                WalkGoku.transform.position = FlyGoku.transform.position;
                
                WalkGoku.transform.rotation =   FlyGoku.transform.rotation;

              	WalkGoku.SetActive(true);
                
				_3rdPersoncam.enabled = true;

				// On level 1, KickPunchButton is hidden. Below level 3, Tab, FireButton and
				// CrossHair are hidden and the other buttons are shown. From level 3 up, every
				// button is shown except FireButton, which is skipped and so stays hidden from
				// takeoff.
				foreach (GameObject obj in Buttons)
                {
					if (MainMenuGui.LevelNo == 1 && obj.name == "KickPunchButton") 
					{
						obj.SetActive (false);

					}
					else if (MainMenuGui.LevelNo < 3) 
					{
						if (obj.name == "Tab" || obj.name == "FireButton" || obj.name == "CrossHair") 
						{
							obj.SetActive (false);
						} 
						else 
						{
							obj.SetActive (true);
						}
					} 
					else 
					{
						if(obj.name == "FireButton" )
						{
							continue;
						}
						obj.SetActive(true);

					}
                }


            }

        }
    }

	public void FixedUpdate()
	{
		if (isFly) 
		{
			CameraInput ();
		}
	}

	public  void CameraInput()
	{

		float _vert = ControlFreak2.CF2Input.GetAxis ("Mouse Y")*2;
		float _horz = ControlFreak2.CF2Input.GetAxis ("Mouse X")*2;

		_3rdPersoncam.RotateCamera (_horz, _vert);

	}

	public void GokuFlyFnc()
	{

    }
}
