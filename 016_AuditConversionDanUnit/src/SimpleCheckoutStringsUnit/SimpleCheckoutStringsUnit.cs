// SimpleCheckoutStringsUnit (not in the tree): the simple check-out's message texts.
namespace SimpleCheckoutStringsUnit.Units
{
	public static class SimpleCheckoutStringsUnit
	{
		public const string NetworkAndLocalPathsMayNotBePartOfEachOverMsg = "Netværksmappen og den lokale mappe må ikke ligge i hinanden. Udtjekning er slået fra.";
	}
}
