// Stands in for the native platform binding for sign-in and in-app purchase (RalratiaBinding).
// No account signs in and nothing is bought: a purchase is never reported paid.
using System.Collections.Generic;

public static class RalratiaBinding
{
	// The store items offered (uid -> product id), as the scripts add them.
	public static Dictionary<int, string> PurchasesItems = new Dictionary<int, string>();

	public static void addPurchasesItem(int uid, string pid)
	{
		PurchasesItems[uid] = pid;
	}

	// Opens no sign-in: no account signs in, and nothing is reported.
	public static void RequestLogin()
	{
	}
}
