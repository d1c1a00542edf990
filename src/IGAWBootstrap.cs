/*
 * Keeps one persistent plugin object that initializes the plugin in Awake and starts or ends its
 * session as the app starts, pauses, resumes and quits.
 */
using UnityEngine;
using IgaworksUnityAOS;

//
// Igaworks Lib bootstraps
//
public class IGAWBootstrap : MonoBehaviour {

	public static void Setup() {

		GameObject rootObject = GameObject.Find("IGAWPlugin");
		// The object is created only when none named IGAWPlugin exists, so repeated Setup calls
		// add no second copy.
		if (rootObject == null) {
			GameObject igawPlugin = new GameObject("IGAWPlugin");
			igawPlugin.AddComponent(typeof(IGAWBootstrap));
			DontDestroyOnLoad(igawPlugin);
		}
	}

	void Awake(){
		IgaworksUnityPluginAOS.InitPlugin();
	}
			
	void Start () 
	{
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.startSession();
	}

	void OnApplicationPause(bool pauseStatus){

        if (pauseStatus) {
			IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.endSession();
		} else {
			IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.startSession();
		}
	}


	void OnApplicationQuit() {	
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.endSession();
	}

			
}
