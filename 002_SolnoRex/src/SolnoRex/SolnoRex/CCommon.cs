/*
 * Integer codes for the scale link: actions, protocol versions, data types, connection states,
 * send/receive results, scale models and key-sending steps. Groups reuse numbers, so a value only
 * has meaning within its own group. For example, action codes 2 and 3 equal the disconnect and
 * retry-over state codes.
 */
namespace Define
{
	public class CCommon
	{
		#region 接続コマンド定義
		public const int DF_ACTION_UPLOAD		= 2;	// スケールメモリーのデータ転送
		public const int DF_ACTION_DOWNLOAD		= 3;	// PCのデータ転送
		public const int DF_ACTION_DELETE		= 4;	// 1データ削除
		public const int DF_ACTION_DELETEALL	= 5;	// 全部削除
		#endregion

		#region プロトコルVersion
		public const int DF_DATA_VERSION_TYPE1   = 61;	// 旧プロトコル
		public const int DF_DATA_VERSION_TYPE2   = 62;	// 新プロトコル
		#endregion

		#region データのタイプ設定定義（1）
		/// <summary>
		/// The 26 data-type codes in the two groups are all distinct, but they are neither
		/// contiguous nor ordered. A received type must be matched against each constant; it cannot
		/// be range-checked.
		/// </summary>
		public const int DF_DATA_PLU_V02				= 9;	// PLU Data_V2
		public const int DF_DATA_PLU_V04				= 218;	// PLU Data_V4
		public const int DF_DATA_PLU_V05				= 97;	// PLU Data_V5
		/// <summary>
		/// Each key layout has a PLU code and a function code one apart, PLU first: 77/78, 79/80,
		/// 81/82 and 171/172.
		/// </summary>
		public const int DF_DATA_KEY_STANDARD_PLU       = 77;   // STANDARDキーデータ_PLU
		public const int DF_DATA_KEY_STANDARD_FUNCTION  = 78;   // STANDARDキーデータ_機能
		public const int DF_DATA_KEY_POLE_PLU			= 79;	// POLEキーデータ_PLU	
		public const int DF_DATA_KEY_POLE_FUNCTION		= 80;	// POLEキーデータ_機能		
		public const int DF_DATA_KEY_HANGING_PLU        = 81;   // HANGINGキーデータ_PLU	
		public const int DF_DATA_KEY_HANGING_FUNCTION	= 82;	// HANGINGキーデータ_機能		
		public const int DF_DATA_KEY_DOUBLE_PLU		    = 171;	// DOUBLEキーデータ_PLU	
		public const int DF_DATA_KEY_DOUBLE_FUNCTION	= 172;   // DOUBLEキーデータ_機能			
		public const int DF_DATA_SCROLLMSG_V03			= 203;   // 電光掲示可能文字データ_V3				
		public const int DF_DATA_SALEMSG				= 15 ;	// 電光掲示文字データ				
        public const int DF_DATA_STORE                  = 26;   // 店舗名
		#endregion

		#region データのタイプ設定定義（2）
		public const int DF_DATA_SECURITY				= 29;   // システム暗号化データ					
		public const int DF_DATA_DISC_V02				= 216;  // 値引率設定					
		public const int DF_DATA_NUTRIFACT_V02			= 201;	// 栄養成分表示データ_V2			
		public const int DF_DATA_REPORT_PLU		= 45;           // 売上集計データ_PLU別					
		public const int DF_DATA_REPORT_SCALE_V02		= 215;  // 売上集計データ_スケール別					
		public const int DF_DATA_REPORT_CLERK_V02		= 211;  // 売上集計データ_従業員別					
		public const int DF_DATA_REPORT_DEPT_V02		= 212;  // 売上集計データ_部門別					
		public const int DF_DATA_REPORT_GROUP_V02		= 213;  // 売上集計データ_レーベル					
		public const int DF_DATA_REPORT_HOURLY_V02		= 214;  // 売上集計データ_時間帯別					
		public const int DF_DATA_REPORT_TAX       		= 49;   // 売上集計データ_税率別
        public const int DF_DATA_REPORT                 = 30;   //売上集計データ						
		public const int DF_DATA_INGREDIENT             = 20;	//原材料表示						
		#endregion

		#region 通信状況定義
		/// <summary>
		/// The state and error codes 1 to 3, 16, 20 to 23 and 99 are all distinct from one another.
		/// </summary>
		public const int DF_STATE_CONNECT				= 1;	// Scaleと通信接続
		public const int DF_STATE_DISCONNECT			= 2;	// Scaleと通信終了
		public const int DF_STATE_RETRYOVER				= 3;	// PC側 同一データｘ５回錯誤発生
		public const int DF_STATE_CONNERROR				= 20;	// Scale通信の接続 時間超過
		public const int DF_STATE_SENDFAIL				= 21;	// Scale通信のデータ送信 失敗
		public const int DF_STATE_RECEIVETIMEOVER		= 22;	// Scale通信のデータ受信 失敗

		public const int DF_ALREADYCONNECTED            = 23;	// 既にScale 通信接続

		public const int DF_ERROR_ENDOFDATA				= 99;	// Scale側 転送データの終わり
		public const int DF_ERROR_DELETEING             = 16;	// Scale側 削除処理中
		#endregion

		#region 送受信定義
		/// <summary>
		/// 1001 and 1002 overlap no action, state or error code, so a send/receive result cannot be
		/// mistaken for one of them.
		/// </summary>
		public const int DF_RECV_SUCCESS				= 1001;	// 送受信　正常
		public const int DF_RECV_FAIL					= 1002;	// 送受信　失敗
		#endregion

		#region Scale Model番号
		/// <summary>
		/// Each model number equals its model digits, except JR, which adds 10 to CL5000.
		/// Util.GetEncodeFromVersion holds the literal "5010", the JR value.
		/// </summary>
		public const int DF_SCALE_CL5000				= 5000;	// EX版
		public const int  DF_SCALE_CL5000JR				= 5010;	// JR版
		public const int  DF_SCALE_CL5500				= 5500;	// EX版
		public const int DF_SCALE_CL5200				= 5200;	// EX版
		public const int DF_SCALE_CL7200				= 7200;	// EX版
		#endregion

		#region Keyデータ
		public const int DF_KEY_FUNCTION_SPEEDKEY		= 65535;
		public const int DF_KEY_STEP_PLU				= 1;	// Keyデータ送信ステップ_PLU
		public const int DF_KEY_STEP_FUNCTION			= 2;	// Keyデータ送信ステップ_機能値
		#endregion
	}
}
