using UnityEngine;
using UnityEngine.Purchasing;
#if UNITY_ANDROID || UNITY_IOS ||UNITY_TIZEN || UNITY_WP8
 using UnityEngine.Purchasing.Security;
#endif


public class InappDefenseManager : MonoBehaviour {
	public static InappDefenseManager instance;
	
	public void Initialized()
	{
		if( InappDefenseManager.instance == null )
		{
			InappDefenseManager.instance = this;
		}
	}
	
	#if UNITY_ANDROID || UNITY_IOS ||UNITY_TIZEN || UNITY_WP8
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		bool validPurchase = true;
		
		var validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.identifier);
		try
		{
			//검증을 시도 합니다.
			//if Purchases are Invalid, ValidatePurchase(e.purchasedProduct.receipt) will throw an exception.
			//해당 구매가 잘못되어졌다면 예외가 발생 합니다. 
			IPurchaseReceipt[] result = validator.Validate(e.purchasedProduct.receipt);
			
			Debug.Log("Receipt is valid. Contents:");
			foreach (IPurchaseReceipt productReceipt in result) {
				Debug.Log(productReceipt.productID);
				Debug.Log(productReceipt.purchaseDate);
				Debug.Log(productReceipt.transactionID);
			}
		}
		catch (IAPSecurityException)
		{
			Debug.Log("Invalid receipt, not unlocking content");
			validPurchase = false;
		}
		
		if (validPurchase)
		{
		}
		return PurchaseProcessingResult.Complete;
	}
	#endif
}
