/*
 * Groups three lists: currencies, payment option strings and payment gateway strings.
 */
using System.Collections.Generic;

public class PaymentGeneralDataWrapper
{
	public List<CurrencyWrapper> currencies;

	public List<string> paymentOptions;

	public List<string> paymentGateways;
}
