/// <summary>
/// Managed copy of one payment gateway's texts and hasTest flag, filled in by
/// ProjectManagerWrapper.getPaymentGatewayData.
/// </summary>
public class PaymentGatewayDataWrapper
{
	public string title;

	public string label1;

	public string label2;

	public string label3;

	public string linkCreate;

	public string help;

	public bool hasTest;
}
