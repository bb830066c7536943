using UnityEngine;

/// <summary>
/// Registers this instance as CData.screenShotMaker; with several instances, the last one to start
/// is kept.
/// </summary>
public class ScreenShotMaker : MonoBehaviour {

	void Start()
	{
		CData.screenShotMaker = this;
	}
	

	void Update() {
	}

		public int resWidth = 2048; 
		public int resHeight = 1344;
		Rect rect;
		
		public void TakeShot(string path, Camera cam)
		{
		//path and camera are set to current camera. For other cameras, relevant camera and path should be passed in arguments
		
		//Here disable "GUILayer"
		
		if (cam.GetComponent<GUILayer>()) {
				// The GUI layer is turned off so it is left out of the shot; it is not turned back
				// on here.
				cam.GetComponent<GUILayer>().enabled = false;
		}
			
		//Render current camera into new Render Texture
		RenderTexture rt = new RenderTexture(resWidth, resHeight, 24);
			
		if (cam != null) {
			rect = cam.rect;
			// A full-viewport rect makes the render fill the whole texture; the original rect is
			// restored after the read.
			cam.rect = new Rect(0,0,1,1);
			cam.targetTexture = rt;
			cam.Render();
			}
			
		//Make new texture and read current render texture into it
		Texture2D image = new Texture2D(resWidth, resHeight, TextureFormat.RGB24, false);
		// ReadPixels copies from the active render texture, so it must be set first.
		RenderTexture.active = rt;
		image.ReadPixels(new Rect(0, 0, resWidth, resHeight), 0, 0);
			
		//original camera reset to initial status
		if (cam != null) {
			cam.targetTexture = null;
			cam.rect = rect;
			
			}
		RenderTexture.active = null;
		Destroy (rt);
			
		//convert image into PNG format to save
		byte[] bytes = image.EncodeToPNG();
		Destroy (image);
			
		//decide whether the target folder is avaliable, if not make it.
		string folderPath="";
		string filePath="";
		if (Application.platform == RuntimePlatform.IPhonePlayer||Application.platform == RuntimePlatform.Android||Application.platform == RuntimePlatform.LinuxPlayer) {
			folderPath = Application.persistentDataPath;
            filePath = folderPath + "/" + path;


			} else {
		// Cuts five characters, then everything after the last "/". For example, "/a/b/Game_Data"
		// becomes "/a/b/Game" and then "/a/b/", and "/Documents" is appended.
		folderPath = Application.dataPath.Substring (0, Application.dataPath.Length - 5);
		int afterLastSlash=folderPath.LastIndexOf("/"[0])+1;
		folderPath=folderPath.Substring(0,afterLastSlash);
		folderPath+="/Documents";
        filePath = folderPath + "/" + path;
			}

		// Only the base folder is created, so any subfolder named in path must already exist.
		if (!System.IO.Directory.Exists(folderPath))        
		{
		    System.IO.Directory.CreateDirectory(folderPath);
		}
		    System.IO.File.WriteAllBytes(filePath, bytes);

		}
			
	}
