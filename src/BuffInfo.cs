/*
 * Holds a buff's integer value and type; Init zeroes both.
 */
using UnityEngine;

public class BuffInfo {

	public int 		m_value;
	public int 		m_type;

    public BuffInfo() {
    }

	public void Init() {
        m_value = 0;
        m_type = 0;
    }
}
