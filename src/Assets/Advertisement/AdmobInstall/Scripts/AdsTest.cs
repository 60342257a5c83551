/*
 * Button handlers that each show one kind of ad through AdsManager.Instance, so the manager's
 * Awake must have run first.
 */
using UnityEngine;

public class AdsTest : MonoBehaviour {

	public void AdmobInt()
	{
		AdsManager.Instance.ShowAdmobInterstitial ();
	}

	public void Unity()
	{
		AdsManager.Instance.ShowUnityAd ();
	}

	public void Heyzap()
	{
		AdsManager.Instance.ShowHeyzapVideo ();
	}

	public void ChartboostInt()
	{
		AdsManager.Instance.ShowChartboostInterstitial ();
	}

	public void ChartboostVideo()
	{
		AdsManager.Instance.ShowChartbosstVideo ();
	}
}
