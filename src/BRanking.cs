/*
 * Holds a ranking entry's UID and type byte, both zero until set.
 */
using UnityEngine;
public class BRanking{
	public uint m_UID =0;
		public byte m_Type =0;
}
