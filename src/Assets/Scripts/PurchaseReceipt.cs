// A store receipt: Payload is the store's raw receipt.
public class PurchaseReceipt
{
	public string Payload;
}
