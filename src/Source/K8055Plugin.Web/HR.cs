/*
 * Status codes returned by the driver calls and card methods, where zero means success and
 * negatives name failures.
 */
namespace K8055Plugin
{
	public static class HR
	{
		public const int K_OK = 0;
		public const int K_FAIL = -1;
		public const int K_ALREADY_OPEN = -2;
		public const int K_NOT_PRESENT = -3;
		public const int K_NOT_OPEN = -4;
		public const int K_INVALID_OUTPUT = -5;
		public const int K_INVALID_VALUE = -6;
		public const int K_INVALID_CARD_NUMBER = -7;
	}
}
