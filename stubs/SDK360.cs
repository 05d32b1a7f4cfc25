// Stand-in for the 360 sign-in and billing SDK (not rebuilt): it records what is asked of it, signs nobody in
// and answers every bill unpaid.
using System.Collections.Generic;
using UnityEngine;

namespace SDKManager
{
	public class SDK360
	{
		public static readonly SDK360 Instance = new SDK360();

		/// <summary>The SIM's carrier; a test may set another.</summary>
		public int MobileId = 1;

		public bool isBindAccount;

		public readonly List<string> billingRequests = new List<string>();

		public int loginRequests;

		public void Billing(string productId)
		{
			billingRequests.Add(productId);
			Debug.Log("SDK360 billing " + productId + ": unpaid");
		}

		public void SDK360_login()
		{
			loginRequests++;
			Debug.Log("SDK360 sign-in asked: nobody signed in");
		}
	}
}
