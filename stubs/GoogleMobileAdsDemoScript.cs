// Stand-in for the ads service: each call prints a line, and no ad shows.
using System;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public void rewardrequst() => Console.WriteLine("ad: reward video requested");
	public void FullBannerrequest() => Console.WriteLine("ad: full banner requested");
	public void showfullbanners() => Console.WriteLine("ad: full banner shown");
	public void showrewardvideo() => Console.WriteLine("ad: reward video shown");
}
