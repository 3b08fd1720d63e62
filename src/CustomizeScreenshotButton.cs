/*
 * On tap, renders the main camera and the UI camera into a screenshot file, copies it to the photo
 * album and fades the screen to white.
 */
using UnityEngine;
using Utils;

public class CustomizeScreenshotButton : MenuElement {
  
  public void OnClick() {
    // Capture screenshot
    Camera uiCamera = NGUITools.FindCameraForLayer(MainController.instance.GetUILayer());
    int originalCameraMask = uiCamera.cullingMask;
    int screenshotLayer = LayerMask.NameToLayer("Screenshot");
    // Restricts the UI camera to the Screenshot layer during the capture, and the saved mask is
    // put back right after it.
    uiCamera.cullingMask = 1 << screenshotLayer;
    Camera[] cameras = new Camera[2] { Camera.main, uiCamera};
    string screenshotPath = MainController.instance.platform.GetScreenshotPath("temp/screenshot.png");
    Capture.CaptureScreenshotToPath(cameras, screenshotPath);
    uiCamera.cullingMask = originalCameraMask;
    
    // Save to devices
    MainController.instance.platform.CopyImageToPhotoAlbum(screenshotPath, "Bradevio");
    
    // Light camera
    CameraUtils.FadeCamera(0.5f, Color.white, false);
  }
}
