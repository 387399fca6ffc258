/*
 * Clicking opens the URL stored in the network configuration under "ads_min_url", if one is set.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LorvaVikAd : MonoBehaviour {
	void OnMouseDown ()
	{
		string url = MonoSingletonPersistent<NetworkConfig>
			.GetInstance().GetValue("ads_min_url");
		Debug.Log("clicked on ad");
		
		if(url != null)
		{
			Application.OpenURL(url);
		}
	}
}
