/*
 * Each physics step, maps on-screen ETCInput buttons to steering and throttle of -1, 0 or 1 and
 * drives the CarController fetched in Awake.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

[RequireComponent(typeof (CarController))]
public class CarUserControl : MonoBehaviour
{
    private CarController m_Car; // the car controller we want to use
    float h, v;

    private void Awake()
    {
        m_Car = GetComponent<CarController>();
    }
    
    void OnEnable(){

	}
	
	private void FixedUpdate()
    {
        MobileInput();

		m_Car.Move(h, v, v, 0f);

    }
    
    void PCInput(){
    	h = Input.GetAxis ("Horizontal");
     	v = Input.GetAxis ("Vertical");
    }
    
    /// <summary>
    /// Race beats Reverse and Right beats Left when both are held; with neither held the axis
    /// returns to 0.
    /// </summary>
    void MobileInput(){
     	if(ETCInput.GetButton("Race")){
     		v = 1;
     	}
     	else if(ETCInput.GetButton("Reverse")){
     		v = -1;
     	}
     	else{
     		v = 0;
     	}
     	
     	
     	if(ETCInput.GetButton("Right")){
     		h = 1;
     	}
     	else if(ETCInput.GetButton("Left")){
     		h = -1;
     	}
     	else{
     		h = 0;
     	}
     	
     	
     			
    }
}
