/*
 * Shows a banner on Start and draws three stacked 100-pixel IMGUI buttons at y 0, 120 and 240,
 * each requesting a different AdsManager interstitial.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewBehaviourScript :MonoBehaviour {

    void Start()
    {
        AdsManager.ShowBanner();
    }


    // Update is called once per frame
    void Update ()
    {
	
	}
    void OnGUI()
    {
        if (GUI.Button(new Rect(0, 0, 100, 100), "Admob Interstial"))
        {
            AdsManager.ShowAdmobInterstitial();
        }
        if (GUI.Button(new Rect(0, 120, 100, 100), "leadbolt"))
        {
            AdsManager.ShowLeadboltInterstial();
        }
        if (GUI.Button(new Rect(0, 240, 100, 100), "hyzape"))
        {
            AdsManager.ShowHeyzapInterstitial();
        }
    }
}
