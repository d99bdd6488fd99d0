using UnityEngine;

public class AdsCall : MonoBehaviour {


	// Use this for initialization
	void Start () {
        AdsManager.LoadAdmobInterstitial();
        // Shows banner and interstitial 2 seconds after the interstitial load is requested.
        Invoke("AdsCallMethod",2.0f);
	}


	// Update is called once per frame
	void Update () {
	
	}
    void AdsCallMethod()
    {
        AdsManager.ShowBanner();
        AdsManager.ShowAdmobInterstitial();
    }
}
