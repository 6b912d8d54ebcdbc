using UnityEngine;
using Vuforia;

public class LED : MonoBehaviour {

private bool light = false;

    public void FlashLight(){
		// light starts false, as the torch does, so the first press turns the torch on.
		light =! light;
		CameraDevice.Instance.SetFlashTorchMode (light);
	}
}
