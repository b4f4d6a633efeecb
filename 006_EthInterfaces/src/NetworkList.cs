/*
 * Lets managed code reach the Network List Manager through these interfaces. A
 * NetworkListManagerClass instance is created with new and cast to INetworkListManager. Its
 * GetNetworkConnections yields INetworkConnection objects under foreach, and each leads to its
 * INetwork through GetNetwork.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

// COM interop for the Windows Network List Manager (netprofm.dll), declared as its type library
// imports: each interface lists its methods in vtable order up to the last one called here.
namespace NETWORKLIST
{
	[ComImport, Guid("DCB00000-570F-4A9B-8D69-199FDBA5723B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface INetworkListManager
	{
		/// <summary>
		/// The result arrives as a bare COM object, so a caller casts it before enumerating.
		/// </summary>
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetNetworks(int flags);

		[DispId(2)]
		INetwork GetNetwork(Guid gdNetworkId);

		[DispId(3)]
		IEnumNetworkConnections GetNetworkConnections();
	}

	[ComImport, Guid("DCB00C01-570F-4A9B-8D69-199FDBA5723B"), ClassInterface(ClassInterfaceType.None)]
	public class NetworkListManagerClass
	{
	}

	[ComImport, Guid("DCB00006-570F-4A9B-8D69-199FDBA5723B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IEnumNetworkConnections : IEnumerable
	{
		/// <summary>
		/// DispId -4 marks the standard COM enumerator member. The custom marshaler wraps the
		/// returned IEnumVARIANT as an IEnumerator, which lets foreach walk the connections.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
		new IEnumerator GetEnumerator();
	}

	[ComImport, Guid("DCB00005-570F-4A9B-8D69-199FDBA5723B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface INetworkConnection
	{
		[DispId(1)]
		INetwork GetNetwork();

		[DispId(2)]
		bool IsConnectedToInternet { get; }

		[DispId(3)]
		bool IsConnected { get; }

		[DispId(4)]
		int GetConnectivity();

		[DispId(5)]
		Guid GetConnectionId();

		[DispId(6)]
		Guid GetAdapterId();
	}

	[ComImport, Guid("DCB00002-570F-4A9B-8D69-199FDBA5723B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface INetwork
	{
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetName();

		[DispId(2)]
		void SetName([MarshalAs(UnmanagedType.BStr)] string szNetworkNewName);

		[DispId(3)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDescription();

		[DispId(4)]
		void SetDescription([MarshalAs(UnmanagedType.BStr)] string szDescription);

		[DispId(5)]
		Guid GetNetworkId();

		[DispId(6)]
		int GetDomainType();

		[DispId(7)]
		IEnumNetworkConnections GetNetworkConnections();

		/// <summary>
		/// Each time comes back split into a low and a high 32-bit half; a caller joins them as the
		/// high half shifted left 32 bits, or-ed with the low half.
		/// </summary>
		[DispId(8)]
		void GetTimeCreatedAndConnected(out uint pdwLowDateTimeCreated, out uint pdwHighDateTimeCreated, out uint pdwLowDateTimeConnected, out uint pdwHighDateTimeConnected);
	}
}
