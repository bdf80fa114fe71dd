public enum eCP_DEVICE_TYPE
{
	/// <summary>
	/// Device byte of the key agreement packet.
	/// </summary>
	VAL_DEVICE_IOS = 1,
}
