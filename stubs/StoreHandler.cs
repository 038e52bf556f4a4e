// Stand-in for the billing service (in-app purchases): it answers unpaid, so every purchase is refused and
// nothing is granted, and there is never a purchase to restore.
using UnityEngine;

public class StoreHandler : MonoBehaviour
{
	public void BuyItem(int index) => Debug.Log("StoreHandler: purchase of product " + index + " refused: not paid");

	public void RestoreTransaction() => Debug.Log("StoreHandler: no purchase to restore");
}
