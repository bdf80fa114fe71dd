/*
 * Static helpers: one returns the first non-empty hardware address among the network interfaces,
 * and the other marshals raw bytes into a structure of a given type.
 */
using System;
using System.Security;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

public class NetworkUtil
{
    public NetworkUtil()
    {

    }
	
	/// <summary>
	/// Interfaces are checked in the order GetAllNetworkInterfaces returns them; if none has a
	/// non-empty address, the fixed error text is returned.
	/// </summary>
	public static string GetMacAddress()
	{
		NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();

        foreach (var nicInfo in networkInterfaces)
        {
            PhysicalAddress address = nicInfo.GetPhysicalAddress();
            if (address.ToString() != string.Empty)
            {
                return address.ToString();
            }
        }

        return "error mac address";
	}

    /// <summary>
    /// Copies Marshal.SizeOf(t) bytes into unmanaged memory, builds a new t from them and frees
    /// that memory; bValue must hold at least that many bytes.
    /// </summary>
    public static void BytesToStructure(byte[] bValue, ref object obj, Type t)
    {
        int size = Marshal.SizeOf(t);

        IntPtr buff = Marshal.AllocHGlobal(size);

        Marshal.Copy(bValue, 0, buff, size);
        obj = Marshal.PtrToStructure(buff, t);

        Marshal.FreeHGlobal(buff);
    }
}
