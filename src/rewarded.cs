using GoogleMobileAds.Api;
using UnityEngine.UI;
using UnityEngine;

public class rewarded : MonoBehaviour
{
    public Upgrade up;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void AddRewarded()
    {
        up.coin += Random.Range(5, 8);
    }
    public void AddRewardeds()
    {
        up.coin += Random.Range(15, 14);
    }
}
