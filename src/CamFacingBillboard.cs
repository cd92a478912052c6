using UnityEngine;

public class CamFacingBillboard : MonoBehaviour 
{
  private Camera renderCam;
  private bool getNewCam = false;
  
  void Update()
  {	
    // Check current camera
    if(renderCam == null){
      // If not, get a new one..
      getNewCam = true;
    }else if (!renderCam.enabled || ! renderCam.gameObject.activeInHierarchy ){
      getNewCam = true;
    }
    
    // Get new cam
    if(getNewCam){
      renderCam = null;
      
      // With several usable cameras, the last one in allCameras order wins.
      foreach(Camera cam in Camera.allCameras){
        if(cam.enabled && cam.gameObject.activeInHierarchy){
          renderCam = cam;
        }
      }
      getNewCam = false;
    }
    
    // Aim towards the camera!
    if(renderCam != null){			
      // Points the object's forward opposite the camera's forward, so it stays parallel to the
      // view plane.
      transform.LookAt (transform.position + renderCam.transform.rotation * new Vector3(0f,0f,-1f), renderCam.transform.rotation * Vector3.up);
    }
  }
}
