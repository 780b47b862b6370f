/*
 * Prepares share images and opens the Android share sheet with one image and a localized score
 * message. Init copies every texture under Resources/Share into PNG files in the persistent data
 * folder. GetShareImageRandomNumber picks the file, and ShareScreenshotWithText builds the message
 * from the current score. If no pick was made, image 0 is shared.
 */
using System;
using System.IO;
using UnityEngine;

public class NativeShare : MonocleBehaviour {
	private MainDirector mainDiretor;

	private int numberOfImages;
	private string imagePaths;
	private int randomImage;

	private string ScreenshotName = "Image0";
	private string ScreenshotFolderPath = "Share";

	private void BuildImages () 
	{
		Texture2D[] textures = Resources.LoadAll<Texture2D>(ScreenshotFolderPath);
		numberOfImages = textures.Length;
		imagePaths = Application.persistentDataPath;

		for(int i = 0; i < textures.Length; i++)
		{
			// Files are named by their index in the LoadAll result, which is the same number
			// GetShareImageRandomNumber picks.
			string dataPath = imagePaths + "/Image" + i + ".png";

			Texture2D t = textures [i];
			Texture2D rt = new Texture2D (t.width, t.height, TextureFormat.ARGB32, false);
			rt.SetPixels (0, 0, t.width, t.height, t.GetPixels ());
			rt.Apply ();

			byte[] png = rt.EncodeToPNG ();
			Destroy (rt);
			File.WriteAllBytes (dataPath, png);
		}

	}

	/// <summary>
	/// Takes "KEY" or "KEY,extra" and looks up the text for KEY. An extra part is inserted, padded
	/// with spaces, at the index given by the KEY_POS text, or at the end when that text is not a
	/// number or lies past the string. For example, "Score:" with KEY_POS 6 and extra 42 gives
	/// "Score: 42 ". Only the first extra part is used.
	/// </summary>
	private string GetLocalizedText(string str)
	{
		SmartLocalization.LanguageManager languageManager = SmartLocalization.LanguageManager.Instance;

		if(str == null) { return string.Empty; }

		string[] strs = str.Split (',');
		string extra = string.Empty;

		int pos = strs[0].Length;
		string response = languageManager.GetTextValue(strs[0]);

		if (strs.Length > 1)
		{
			extra = strs[1];
			string getPos = languageManager.GetTextValue(strs[0] + "_POS");

			if (!int.TryParse (getPos, out pos))
			{
				pos = response.Length;
			}

			if (pos >= response.Length)
			{
				pos = response.Length;
			}

		}

		if (extra != string.Empty)
		{
			response = response.Insert (pos, " " + extra + " ");
			return response;
		}

		return languageManager.GetTextValue (strs[0]);
	}

	public void Init(MainDirector md)
	{
		mainDiretor = md;
		BuildImages ();
		Initialize ();
	}

	public int GetShareImageRandomNumber()
	{
		// Range with int bounds excludes the maximum, so the result is 0 to numberOfImages - 1, or
		// 0 with no images. The result is kept in randomImage for the next share.
		randomImage = UnityEngine.Random.Range (0, numberOfImages);
		return randomImage;
	}

	public void ShareScreenshotWithText() {

		if (!initialized) { return; }

		string image_path = imagePaths + "/Image" + randomImage + ".png";
		string shareMessage = string.Empty;

		shareMessage = GetLocalizedText("SHARE_MESSAGE_ANDROID," + mainDiretor.currentScore);

		Share(shareMessage, image_path, string.Empty, string.Empty);
	}

	private void Share(string shareText, string imagePath, string url, string subject = "")
    {
		if (!initialized) { return; }

	    AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
	    AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
 
	    intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND")).Dispose();
	    AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
	    AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + imagePath);
	   
	    intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject).Dispose();
	         
	    intentObject.Call<AndroidJavaObject>("setType", "image/png").Dispose();
	    intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText).Dispose();
 
	    AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	    AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
 
	    AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, subject);
	    currentActivity.Call("startActivity", chooser);
	    chooser.Dispose();
	    currentActivity.Dispose();
	    unity.Dispose();
	    uriObject.Dispose();
	    uriClass.Dispose();
	    intentObject.Dispose();
	    intentClass.Dispose();
     }

}
