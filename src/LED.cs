using UnityEngine;
using Vuforia;

public class LED : MonoBehaviour {

private bool light = true;

    public void FlashLight(){
		// light starts true, so the first press turns the torch off.
		light =! light;
		CameraDevice.Instance.SetFlashTorchMode (light);
	}
}
