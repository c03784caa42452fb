// Stand-in for the ad service's client: not the service, it only prints that the offer wall shows.
using System;
using UnityEngine;

namespace UnityAndroid {
	public class MobilecoreAndroid {
		public MobilecoreAndroid(GameObject listener) { }
		public void ShowOfferwall() { Console.WriteLine("offer wall shows"); }
	}
}
