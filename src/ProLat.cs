/*
 * Exposes calls into the native prolat.dll that define lat/long or state plane coordinate systems
 * as integer handles, transform points between two handles, and close handles.
 */
namespace FINALIZE
{
	/// <summary>
	/// Summary description for ProLat.
	/// </summary>
	public class ProLat
	{
		public ProLat()
		{
		}
		[System.Runtime.InteropServices.DllImport("prolat.dll")]
		public extern static int ProLatDefineLatLong(string sDatum);

		[System.Runtime.InteropServices.DllImport("prolat.dll")]
		public extern static int ProLatDefineSPCS(string sDatum, int iZone, string sUnits);

		/// <summary>
		/// Utility passes one point, with X as longitude, and reads the converted values back
		/// through the refs.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("prolat.dll")]
		public extern static int ProLatTransform(int FromHandle, int ToHandle, ref double dfX, ref double dfY, ref double dfZ, int iCount);

		[System.Runtime.InteropServices.DllImport("prolat.dll")]
		public extern static void ProLatClose(int ProLatHandle);
	}
}
