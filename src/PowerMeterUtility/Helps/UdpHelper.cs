using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PowerMeterUtility.Helps
{
	/// <summary>
	/// Declarations for the native USearch.dll search library. With the default ANSI marshalling,
	/// strings go out as C strings. Each StringBuilder used for output must already have enough
	/// capacity, since the native side writes into a buffer of that size.
	/// </summary>
	public class UdpHelper
	{
		/// <summary>
		/// Process-wide flag that starts false. Nothing in this class changes it, so it holds only
		/// what callers record around USearch_Init and USearch_Close.
		/// </summary>
		public static bool IsUdpInited = false;
		
		#region DLL本機搜尋函式	///////////////////////////////////////////////
		/// <summary>
		///  	用來初始化開啟收送訊息用的Udp Port。通常為預設值1234即可。
		/// </summary>
		/// <param name="iListenPort">
		/// 	Udp接收Port，此函式中，此值用來初始化ListenPort。不呼叫此函式將無法收到網路
		///		封包。
		/// </param>
		/// <returns> 通常為0。</returns>
		[DllImport("USearch.dll", EntryPoint = "USearch_Init")]
		public static extern int USearch_Init(int iListenPort);

		/// <summary>
		/// 	關掉Socket, 釋放系統資源。
		/// </summary>
		[DllImport("USearch.dll", EntryPoint = "USearch_Close")]
		public static extern void USearch_Close();

		/// <summary> 	進行區域網路查詢。
		///			* 此函式採非同步執行, 因此呼叫BroadcastStart後，函式執行會馬上返回。
		///			* 因此呼叫前, 最好先清除或以其他方式取得原來儲存的訊息。
		///			* 使用者此時可用 GetState()來確認目前查詢情形。
		///			* 如要終止查詢，可呼叫 BroadCastStop().
		///			* 查詢完畢後，可用其他函式(如GetModuleInfo)來取回廣播資料。
		/// </summary>
		/// <param name="sBoardCastIP">- 欲查詢的來源裝置IP</param>
		/// <param name="iSearchPort">- 查詢目的; PC本身用來收的port</param>
		/// <param name="sCommand">- 訊息主體, 會以地廣播送出.</param>
		/// <returns>查詢結果。成功則為0。</returns>
		[DllImport("USearch.dll", EntryPoint = "USearch_BroadcastStart")]
		public static extern int USearch_BroadcastStart(string sBoardCastIP, int iSearchPort, string sCommand);

		/// <summary>	中斷區域網路查詢行為.
		/// </summary>
		/// <returns> 執行結果。成功則為。</returns>
		[DllImport("USearch.dll", EntryPoint = "USearch_BroadcastStop")]
		public static extern int USearch_BroadcastStop();

		/// <summary> 	查詢本次區域網路查詢所得到模組個數.</summary>
		/// <returns>查詢結果。成功則為共計模組個數。</returns>
		[DllImport("USearch.dll", EntryPoint = "USearch_GetCount")]
		public static extern int USearch_GetCount();

		/// <summary>	查詢區域網路查詢結果.
		/// 		* NodeIndex的有效Index範圍為: 1 ... USearch_GetCount()
		///		* 其餘入出資料為 C-style.
		///		* sName為模組預設裝置名稱, 看來有用
		///		* sAlias為模組別名, 使用者可自行命名, 或改名. (如sName如"PM"或"FB")
		///		* iDHCP=0: 為static IP; iDHCP=1: dynamic IP.
		/// </summary>
		/// <param name="NodeIndex">[IN] Index範圍為: 1 ... USearch_GetCount() </param>
		/// <param name="sName">[OUT] sName為模組預設裝置名稱, 看來有用</param>
		/// <param name="sAlias">[OUT] 模組別名 </param>
		/// <param name="sIP">[OUT] IP </param>
		/// <param name="sMask">[OUT] Submask</param>
		/// <param name="sGate">[OUT] Gateway</param>
		/// <param name="sMac">[OUT] MAC </param>
		/// <param name="iDHCP">[OUT] iDHCP=0: 為static IP; iDHCP=1: dynamic IP. </param>
		/// <returns>Index≥0: 成功並傳回Index值; Index<0:失敗.</returns>
		[DllImport("USearch.dll", EntryPoint = "USearch_GetModuleInfo")]
		public static extern int USearch_GetModuleInfo(
			int NodeIndex,			//[IN] index of device in current collection by BroadcastStart
			StringBuilder sName,	//[OUT] Default device name, could be used to distinguish device name
			StringBuilder sAlias,	//[OUT] Alias of device
			StringBuilder sIP,		//[OUT] IP address
			StringBuilder sMask,	//[OUT] Subnet mask
			StringBuilder sGate,	//[OUT] Gateway
			StringBuilder sMac,		//[OUT] MAC
			ref int iDhcp			//[OUT] Is IP adddress from Dhcp Server?
			);

		/// <summary>
		/// 	設定指定模組的Network設定.<br />
		///		NodeIndex的有效Index範圍為: 1 ... USearch_GetCount().<br />
		///		其餘入出資料為 C-style.<br />
		///		sAlias為模組別名,使用者可自行命名,或改名不要忘了sAlias要是unique.<br />
		///		iDHCP=0為static IP;iDHCP=1為dynamic IP.
		/// </summary>
		/// <param name="NodeIndex">[IN] Index的有效Index範圍</param>
		/// <param name="sIP">[IN] IP </param>
		/// <param name="sMask">[IN] Submask</param>
		/// <param name="sGate">[IN] Gateway</param>
		/// <param name="sMac">[IN] MAC</param>
		/// <param name="iDhcp">[IN] iDHCP=0為static IP;iDHCP=1為dynamic IP.</param>
		/// <param name="sAlias">[IN] 模組別名</param>
		/// <returns>int</returns>
		[DllImport("USearch.dll", EntryPoint = "USearch_ConfigModule")]
		public static extern int USearch_ConfigModule(
							int NodeIndex,					//[IN] Index of module in current collection
							StringBuilder sIP,				//[IN] IP address
							StringBuilder sMask,			//[IN] Subnet mask
							StringBuilder sGate,			//[IN] Gate way
							StringBuilder sMac,				//[IN] MAC address
							int iDhcp,						//[IN] Is IP address from Dhcp Server?
							StringBuilder sAlias			//[IN] Device name
							);

		/// <summary>
		/// 	回應目前執行ing區域網路查詢的狀態。
		/// </summary>
		/// <returns>0 沒在查詢。不為零表示正在查詢中，且已收到該數目的回應。</returns>
		[DllImport("USearch.dll", EntryPoint = "USearch_GetState")]
		public static extern int USearch_GetState();

		/// <summary>
		/// C# ulong is always 64 bits, so searchtimeout is pushed as a 64-bit value. The native
		/// parameter has to be that wide for findNumber to arrive in the right place.
		/// </summary>
		[DllImport("USearch.dll", EntryPoint = "USearch_SetOptions")]
		public static extern int USearch_SetOptions(
			ulong searchtimeout,
			int findNumber
			);
				
		#endregion	//////////////////////////////////////////////////////////////////
	}
}
