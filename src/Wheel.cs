/*
    Attach this script to any Object to create into a useful Wheel without using Unity's internal Wheel system

*/
using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;
#endif

[ExecuteInEditMode]
public class Wheel : MonoBehaviour
{
    private float wheelSizeW;

    private float wheelSizeH;
    private float wheelSizeCor;

    [SerializeField]
    private Texture2D wheelTexture;

    public static float wheelAngle; //Angle of the object

    [HideInInspector]
    public float SteerAngl;

    private bool wheelBeingHeld;	//Wheter or not your finger is on the wheel
    private bool wheelBeingHeldMause;	//Wheter or not the mouse is holding the wheel

    private float Height;
    private float Width;
    private Rect wheelPosition;

    private Vector2 wheelCenter;

    private float wheelTempAngle;
    private float wheelNewAngle;


    private bool Touches;

    //angle the object can go
    private float maximumAngle = 400f;
    //size of the texture of the Wheel
    private float wheelSize = 20f;
    //the pivot point of the object, play with it if it's not rotation the way you want it to
    private Vector2 deltaPivot = Vector2.zero;
    //if you're not using your finger to turn the object, it will automatically return to default angle
    private float wheelReturnSpeed = 150f;

    private Vector2 touchPosition;
    private int touchId = -1;

    private void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        Height = Screen.height/100f;
        Width = Screen.width/100f;
        Vector3 screenPosition = transform.position;
      
        screenPosition.x = screenPosition.x * Width;
        screenPosition.y = screenPosition.y * Height;

      
        wheelSizeCor = Width/Height;

        wheelSizeW = wheelSize * (Width + Height/wheelSizeCor);
        wheelSizeH = 1f;

        wheelPosition = new Rect(screenPosition.x, screenPosition.y, wheelSizeW, wheelSizeW);
        wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);

        touchPosition = Vector2.zero;

        SteerAngl = -(wheelAngle / maximumAngle);

        if (!wheelBeingHeldMause)
        {
            if (wheelBeingHeld)
            {
                wheelBeingHeld = false;
                foreach (Touch t in Input.touches)
            {
                if (t.fingerId == touchId)
                {
                    touchPosition = t.position;

                    // Held until the touch ends, is cancelled or is gone from the list.
                    wheelBeingHeld = t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled;
                    break;
                }
            }

            //Get angle between vector from wheel center to touch position and vector pointing up
            wheelNewAngle = Vector2.Angle(Vector2.up, touchPosition - wheelCenter);

            // A touch that is gone leaves touchPosition at zero, which gives no angle.
            if (touchPosition != Vector2.zero && Vector2.Distance(touchPosition, wheelCenter) > (wheelPosition.xMax - wheelPosition.xMin) * 0.08f)
            {
                if (touchPosition.x > wheelCenter.x)
                {
                    wheelAngle -= (wheelNewAngle - wheelTempAngle);
                }
                else
                {
                    wheelAngle += (wheelNewAngle - wheelTempAngle);
                }
            }

            //Clamp the wheel angle
            if (wheelAngle > maximumAngle)
            {
                wheelAngle = maximumAngle;
            }
            else if (wheelAngle < -maximumAngle)
            {
                wheelAngle = -maximumAngle;
            }

            wheelTempAngle = wheelNewAngle;
            }
            else
            {
                //Check if the player is trying to touch the wheel
                foreach (Touch t in Input.touches)
                {
                    if (t.phase == TouchPhase.Began && Vector2.Distance(t.position, wheelCenter) < (wheelPosition.xMax - wheelPosition.xMin) * 0.9f)
                    {
                        wheelBeingHeld = true;
                        wheelTempAngle = Vector2.Angle(Vector2.up, t.position - wheelCenter);
                        touchId = t.fingerId;
                        break;
                    }
                }

                //Move the wheel back if it isn't being held
                if (!Mathf.Approximately(0f, wheelAngle))
                {
                    float deltaAngle = wheelReturnSpeed * Time.deltaTime;

                    //if the object angle is more than what's gonna change in this update, then the object will return to it's initial position and stop
                    if (Mathf.Abs(deltaAngle) > Mathf.Abs(wheelAngle))
                    {
                        wheelAngle = 0f;
                        return;
                    }
                    else if (wheelAngle > 0f)
                    {
                        wheelAngle -= deltaAngle;
                    }
                    else
                    {
                        wheelAngle += deltaAngle;
                    }
                }
            }
        }
        if (!wheelBeingHeld)
        {
            if (wheelBeingHeldMause)
            {
                Vector2 mousePosition = Input.mousePosition;
               
                //Check if the left mouse button has been released
                if (Input.GetMouseButtonUp(0))
                {
                    wheelBeingHeldMause = false;
                }


                //Get angle between vector from wheel center to touch position and vector pointing up
                wheelNewAngle = Vector2.Angle(Vector2.up, mousePosition - wheelCenter);

                if (Vector2.Distance(mousePosition, wheelCenter) > (wheelPosition.xMax - wheelPosition.xMin) * 0.08f)
                {
                    if (mousePosition.x > wheelCenter.x)
                    {
                        wheelAngle -= (wheelNewAngle - wheelTempAngle);
                    }
                    else
                    {
                        wheelAngle += (wheelNewAngle - wheelTempAngle);
                    }
                }

                //Clamp the wheel angle
                if (wheelAngle > maximumAngle)
                {
                    wheelAngle = maximumAngle;
                }
                else if (wheelAngle < -maximumAngle)
                {
                    wheelAngle = -maximumAngle;
                }

                wheelTempAngle = wheelNewAngle;
            }
            else
            {
                //Check if the player is trying to touch the wheel
                if (Input.GetMouseButtonDown(0) && Vector2.Distance(Input.mousePosition, wheelCenter) < (wheelPosition.xMax - wheelPosition.xMin) * 0.9f)
                {
                    Vector2 mousePosition = Input.mousePosition;
                    wheelBeingHeldMause = true;
                    wheelTempAngle = Vector2.Angle(Vector2.up, mousePosition - wheelCenter);
                }

                //Move the wheel back if it isn't being held
                if (!Mathf.Approximately(0f, wheelAngle))
                {
                    float deltaAngle = wheelReturnSpeed * Time.deltaTime;

                    //if the object angle is more than what's gonna change in this update, then the object will return to it's initial position and stop
                    if (Mathf.Abs(deltaAngle) > Mathf.Abs(wheelAngle))
                    {
                        wheelAngle = 0f;
                    }
                    else if (wheelAngle > 0f)
                    {
                      
                        wheelAngle -= deltaAngle;
                    }
                    else
                    {
                        wheelAngle += deltaAngle;
                    }
                }
            }
        }

    }

    private void OnGUI()
    {
        if (VehicleControl.sw == 1)
        {
            Matrix4x4 buffer = GUI.matrix;
            GUIUtility.RotateAroundPivot(-wheelAngle, wheelPosition.center + deltaPivot);
            GUI.DrawTexture(wheelPosition, wheelTexture);
            GUI.matrix = buffer;
        }


    }

    
}
