/*
 * Gathers the program's shared numeric tables and global state in the partial class AppData, plus
 * a static holder EG whose one field points at an AppData instance so other code can reach it
 * without passing it along. Most members are int or sbyte constants used as indices: groups of
 * small numbers for forms, resource sets, sprite entries, sounds, save-data slots, object
 * parameter arrays and A* node arrays, many closed by an _END value. The other fields hold
 * ResourceManager instances, master-data arrays, save Property objects, human lists and a few
 * counters and flags. No method bodies are declared here, and ExecInterface only declares a single
 * callback that takes an object.
 */
using kairo.unity.ui;
using kairo.unity.util;
using form;
using system.form;
using kairo.unity;
using main;

//	global変数
public static class EG
{
	/// <summary>
	/// Static field, so it is null until some code assigns it; using a member through EG.ad_ before
	/// that assignment throws a NullReferenceException.
	/// </summary>
	public static AppData ad_;	// AppDataへのショートカット変数
}

/// <summary>
/// Single-method callback contract whose argument is typed as object, so a caller and an
/// implementer must agree on the real runtime type and the implementer must cast it.
/// </summary>
public interface ExecInterface
{
	/// <summary>
	/// Returns nothing, so any result has to travel back through the argument object or through
	/// shared state.
	/// </summary>
	void	exec(object obj);
}

namespace main	{
public partial class AppData	{
	/// <summary>
	/// Info bar colour ids run 0 to 13 with no gaps. The numeric suffixes (BLUE2, ORANGE5 and so
	/// on) only tell variants of a hue apart, so the values are not grouped by colour: the blues
	/// are 0, 4, 8 and 11.
	/// </summary>
	public const int	INFO_BAR_COLOR_BLUE			=	0;
	public const int	INFO_BAR_COLOR_YELLOW		=	1;
	public const int	INFO_BAR_COLOR_ORANGE		=	2;
	public const int	INFO_BAR_COLOR_GREEN		=	3;
	public const int	INFO_BAR_COLOR_BLUE2		=	4;
	public const int	INFO_BAR_COLOR_ORANGE2		=	5;
	public const int	INFO_BAR_COLOR_ORANGE3		=	6;
	public const int	INFO_BAR_COLOR_GREEN2		=	7;
	public const int	INFO_BAR_COLOR_BLUE3		=	8;
	public const int	INFO_BAR_COLOR_YELLOW2		=	9;
	public const int	INFO_BAR_COLOR_ORANGE4		=	10;
	public const int	INFO_BAR_COLOR_BLUE4		=	11;
	public const int	INFO_BAR_COLOR_ORANGE5		=	12;
	public const int	INFO_BAR_COLOR_PURPLE		=	13;

	/// <summary>
	/// Mind the polarity: YES is 0, NO is 1 and ERR_NUM is -1. A zero result therefore means yes,
	/// and a check that treats non-zero as true reads the answer backwards.
	/// </summary>
	public const	sbyte	ERR_NUM = -1;
	public const	sbyte	NO = 1;
	public const	sbyte	YES = 0;

	/// <summary>
	/// Kept as a plain integer rather than a dotted string, so two versions are ordered by ordinary
	/// integer comparison.
	/// </summary>
	public const	int	APPLI_VERSION = 219;

	/// <summary>
	/// The system save integers have their own slot for this counter, SYSSAVEI_REGIST_WAIT (5).
	/// </summary>
	public const	int	REGIST_WAIT = 30;		//	何回FormMainのmove()が呼ばれたら登録するか？（多分１８分の１おきぐらい・・）

//	フォーム
	public BootForm		frmBoot_;
	/// <summary>
	/// Each form reference is null until it is assigned. Only four form fields are declared,
	/// although the FORMID_ ids below name eight forms.
	/// </summary>
	public TitleForm	frmTitle_;
	public GameForm		frmGame_;
	public BattleForm	frmBattle_;

	/// <summary>
	/// Form ids run 0 to 7 with no _END value, so a loop over every form id needs FORMID_PRINT + 1
	/// as its exclusive bound.
	/// </summary>
	public const	int	FORMID_BOOT = 0;
	public const	int	FORMID_TITLE = 1;
	public const	int	FORMID_GAME = 2;
	public const	int	FORMID_BATTLE = 3;
	public const int	FORMID_RANK = 4;
	public const int	FORMID_SUB = 5;
	public const int	FORMID_DEBUG = 6;
	public const int	FORMID_PRINT = 7;

	//-----------------------------------------------------------
	//	画像リソース
	//-----------------------------------------------------------
	public const	int	RES_XLS = 0;				//	ExcelInCそのものの定義
	/// <summary>
	/// RES_ values 0 to 26 match the RSRES_ values one for one under the same suffixes; for
	/// example, RES_BATTLE and RSRES_BATTLE are both 17.
	/// </summary>
	public const	int	RES_COM = 1;
	public const	int	RES_CHIP = 2;
	public const	int	RES_MAP = 3;
	public const	int	RES_TITLE = 4;
	public const	int	RES_SOUND = 5;
	public const	int	RES_GAME = 6;
	public const	int	RES_EVENT = 7;
	public const	int	RES_VEHICLE = 8;
	public const	int	RES_BODY = 9;
	public const	int	RES_EFFECT = 10;
	public const	int	RES_HEAD = 11;
	public const	int	RES_ENEMY = 12;
	public const	int	RES_BATTLE_FAR = 13;
	public const	int	RES_BATTLE_GROUND = 14;
	public const	int	RES_BATTLE_LEFT = 15;
	public const	int	RES_BATTLE_NEAR = 16;
	public const	int	RES_BATTLE = 17;
	public const	int	RES_WORLD_CHIP = 18;
	public const	int	RES_WORLD_MAP = 19;
	public const	int	RES_SEARCH_BACK = 20;
	public const	int	RES_SKILL = 21;
	public const	int	RES_WINDOW_ITEM = 22;
	public const	int	RES_CHINPAN = 23;
	public const	int	RES_BANNER = 24;
	public const	int	RES_LINEUP = 25;
	public const	int	RES_INSTALL_BONUS = 26;

	/// <summary>
	/// RES_END equals the last id, RES_INSTALL_BONUS (26), not one past it. RESSOUND_SND_END and
	/// SYSSAVEI_END work the other way. A loop over all resources therefore has to use &lt;=
	/// RES_END; with &lt; it stops at 25.
	/// </summary>
	public const	int	RES_END = 26;

	//-----------------------------------------------------------
	//	State
	//-----------------------------------------------------------
	public const	int	RS_SYSTEM = 0;				//	(ゲーム中でも必要なもの)
	public const	int RS_RESOURCE = 1;				//	(ゲーム中は不必要になるもの
	/// <summary>
	/// RS_ group ids are consecutive, 0 to 2, with no _END value.
	/// </summary>
	public const	int RS_MARKET = 2;

	//-----------------------------------------------------------
	//	RS_SYSTEM	(このReourceはゲーム中でも必要なもの)
	//-----------------------------------------------------------
	public const	int	RSSYS_SYSSAVE = 0;
	/// <summary>
	/// Slot ids: 0 is the system slot, 1 and 2 are manual saves, and 3 and 4 are automatic saves.
	/// The SYSSAVEI_*_DATE and SYSSAVES_*_NAME/MONEY entries come in quartets in this same SAVE1,
	/// SAVE2, AUTO1, AUTO2 order.
	/// </summary>
	public const	int	RSSYS_SAVE1 = 1;
	public const	int	RSSYS_SAVE2 = 2;
	public const	int	RSSYS_AUTO1 = 3;
	public const	int	RSSYS_AUTO2 = 4;

	//-----------------------------------------------------------
	//	RS_RESOURCE	(このReourceはゲーム中は不必要になるもの
	//-----------------------------------------------------------
	public const	int	RSRES_XLS = 0;				//	ExcelInCそのものの定義
	/// <summary>
	/// RSRES_ repeats the RES_ numbering exactly, including the top value 26, and has no end marker
	/// of its own.
	/// </summary>
	public const	int	RSRES_COM = 1;
	public const	int	RSRES_CHIP = 2;
	public const	int	RSRES_MAP = 3;
	public const	int	RSRES_TITLE = 4;
	public const	int	RSRES_SOUND = 5;
	public const	int	RSRES_GAME = 6;
	public const	int	RSRES_EVENT = 7;
	public const	int	RSRES_VEHICLE = 8;
	public const	int	RSRES_BODY = 9;
	public const	int	RSRES_EFFECT = 10;
	public const	int	RSRES_HEAD = 11;
	public const	int	RSRES_ENEMY = 12;
	public const	int	RSRES_BATTLE_FAR = 13;
	public const	int	RSRES_BATTLE_GROUND = 14;
	public const	int	RSRES_BATTLE_LEFT = 15;
	public const	int	RSRES_BATTLE_NEAR = 16;
	public const	int	RSRES_BATTLE = 17;
	public const	int	RSRES_WORLD_CHIP = 18;
	public const	int	RSRES_WORLD_MAP = 19;
	public const	int	RSRES_SEARCH_BACK = 20;
	public const	int	RSRES_SKILL = 21;
	public const	int	RSRES_WINDOW_ITEM = 22;
	public const	int	RSRES_CHINPAN = 23;
	public const	int	RSRES_BANNER = 24;
	public const	int	RSRES_LINEUP = 25;
	public const	int	RSRES_INSTALL_BONUS = 26;

	/// <summary>
	/// RESCOM_ entry ids are sparse. 0, 1, 11, 13, 25, 26, 37 to 40, 43, 46, 50 and 51 have no
	/// name. The NUM variants are not in numeric order either (NUM1 23, NUM4 24, NUM2 41, NUM3 42,
	/// NUM5 52). A new entry's value has to be checked against the whole list, not taken as the
	/// previous line plus one.
	/// </summary>
	public const	int	RESCOM_SEB_BUILD_UI			=	2;
	public const	int	RESCOM_SEB_CURSOR			=	3;
	public const	int	RESCOM_SEB_FINGER_D			=	4;
	public const	int	RESCOM_SEB_FINGER_L			=	5;
	public const	int	RESCOM_SEB_FINGER_R			=	6;
	public const	int	RESCOM_SEB_FOCUS			=	7;
	public const	int	RESCOM_SEB_FUKIDASHI_BASE	=	8;
	public const	int	RESCOM_SEB_FUKIDASHI		=	9;
	public const	int	RESCOM_SEB_FUKITAIL			=	10;
	public const	int	RESCOM_SEB_GET				=	12;
	public const	int	RESCOM_SEB_HP_MP			=	14;
	public const	int	RESCOM_SEB_LEVEL			=	15;
	public const	int	RESCOM_SEB_LEVELUP			=	16;
	public const	int	RESCOM_SEB_MAX				=	17;
	public const	int	RESCOM_SEB_MENU				=	18;
	public const	int	RESCOM_SEB_MINI_ARW			=	19;
	public const	int	RESCOM_SEB_NEW				=	20;
	public const	int	RESCOM_SEB_NEWS				=	21;
	public const	int	RESCOM_SEB_POPUP			=	22;
	public const	int	RESCOM_SEB_NUM1				=	23;
	public const	int	RESCOM_SEB_NUM4				=	24;
	public const	int	RESCOM_SEB_SCROLL_ARROW		=	27;
	public const	int	RESCOM_SEB_SCROLL_UI		=	28;
	public const	int	RESCOM_SEB_PUSH_BLINK		=	29;
	public const	int	RESCOM_SEB_STAR				=	30;
	public const	int	RESCOM_SEB_SURPRISE			=	31;
	public const	int	RESCOM_SEB_TITLEBAR			=	32;
	public const	int	RESCOM_SEB_UP_DOWN			=	33;
	public const	int	RESCOM_SEB_WNDCORNER		=	34;
	public const	int	RESCOM_SEB_WNDBACK			=	35;
	public const	int	RESCOM_SEB_WOODBAR			=	36;
	public const	int	RESCOM_SEB_NUM2				=	41;
	public const	int	RESCOM_SEB_NUM3				=	42;
	public const	int	RESCOM_SEB_RESEARCH_POINT_ICON = 44;
	public const	int	RESCOM_SEB_NUM_RED			= 45;
	public const	int	RESCOM_SEB_DEVELOP_GAUGE	= 47;
	public const	int	RESCOM_SEB_NUM_YELLOW_2		= 48;
	public const	int	RESCOM_SEB_NUM_BLUE			= 49;
	public const	int	RESCOM_SEB_NUM5				= 52;
	public const	int	RESCOM_SEB_FEEL_ICON		= 53;
	public const	int	RESCOM_SEB_NUM_ORANGE		= 54;
	public const	int	RESCOM_SEB_NUM_CRITICAL		= 55;
	public const	int	RESCOM_SEB_PUSHBLINK_2		= 56;
	public const	int	RESCOM_SEB_NUM_MINI			= 57;
	public const	int	RESCOM_SEB_MATER			= 58;
	public const	int	RESCOM_SEB_HATU				= 59;
	public const	int	RESCOM_SEB_NUM_MINI_WHITE	= 60;
	public const	int	RESCOM_SEB_CONSUMABLES_ICON	= 61;
	public const	int	RESCOM_SEB_EQUIP_ICON		= 62;
	public const	int	RESCOM_SEB_SURVIVAL_ICON	= 63;
	public const	int	RESCOM_SEB_UP_ARROW			= 64;
	public const	int	RESCOM_SEB_TROPHY			= 65;
	public const	int	RESCOM_SEB_BUILD_ICON		= 66;
	public const	int	RESCOM_SEB_RESEARCH_ICON	= 67;
	public const	int	RESCOM_SEB_RESEARCH_MENU	= 68;
	public const	int	RESCOM_SEB_ROLL_MONEY		= 69;
	public const	int	RESCOM_SEB_SIDE_BALLOON		= 70;
	public const	int	RESCOM_SEB_BUILD_PARAM		= 71;
	public const	int	RESCOM_SEB_GRADE			= 72;
	public const	int	RESCOM_SEB_ELECTRIC			= 73;
	public const	int	RESCOM_SEB_GURE_DO			= 74;
	public const	int	RESCOM_SEB_MAPCHIP_CHANGE	= 75;
	public const	int	RESCOM_SEB_CHANGE_CURSOR	= 76;
	public const	int	RESCOM_SEB_DEVELOP_GAUGE_RED= 77;
	public const	int	RESCOM_SEB_ATTRIBUTE_ICON	= 78;
	public const	int	RESCOM_SEB_NEW_RECORD		= 79;
	public const	int	RESCOM_SEB_RANK_ARW			= 80;
	public const	int	RESCOM_SEB_WORK_POW			= 81;
	public const	int	RESCOM_SEB_TAB				= 82;
	public const	int	RESCOM_SEB_GROW_UP			= 83;
	public const	int	RESCOM_SEB_LOCK_MARK		= 84;
	public const	int	RESCOM_SEB_SAVELOAD			= 85;
	public const	int	RESCOM_SEB_SIDE_VIEW_PAD_BACK	= 86;
	public const	int	RESCOM_SEB_SIDE_VIEW_PAD_BUTTON	= 87;
	public const	int	RESCOM_SEB_SIDE_VIEW_PAD_OPEN	= 88;
	public const	int	RESCOM_SEB_PAR_OFF				= 89;
	public const	int	RESCOM_SEB_PUSH					= 90;
	public const	int	RESCOM_SEB_COIN					= 91;
	public const	int	RESCOM_SEB_WND_CONNER2			= 92;
	public const	int	RESCOM_SEB_DIALOG_BUTTON		= 93;
	/// <summary>
	/// Null until assigned. The RESCOM_SEB_ ids above are the entry numbers that go with it by
	/// name.
	/// </summary>
	public ResourceManager	resCom_;	//	１枚絵で切れない表示物を登録するリソース
	//-----------------------------------------------------------
	//	カーソル
	//-----------------------------------------------------------
	public const	int	CURSOR_NORMAL = 0;
	public const	int	CURSOR_NO = 1;

	//-----------------------------------------------------------
	//	フキダシとかで出すマーク
	//-----------------------------------------------------------
	public const	int	EMOTION_NAMIDA = 0;
	/// <summary>
	/// Emotion mark ids run 0 to 7 with no gaps and no _END value.
	/// </summary>
	public const	int	EMOTION_HEART = 1;
	public const	int	EMOTION_HATENA = 2;
	public const	int	EMOTION_EXCLAMATION = 3;
	public const	int	EMOTION_FOOD = 4;
	public const	int	EMOTION_BATU = 5;
	public const	int	EMOTION_GLASSES = 6;
	public const	int	EMOTION_HIT = 7;

	/// <summary>
	/// Only two title entries are named, background 0 and menu 1.
	/// </summary>
	public const	int	RESTITLE_SEB_BG = 0;
	public const	int	RESTITLE_SEB_MENU = 1;

	public ResourceManager	resTitle_;

	public ResourceManager	resChip_;

	public ResourceManager	resVehicle_;

	/// <summary>
	/// Body motion ids run 0 to 52 with no gaps. Walk (0–3), look (4–7), swim walk (17–20), swim
	/// look (21–24) and raft (27–30) each form a block of four in the order up, right, down, left.
	/// Adding a direction offset 0 to 3 to a block base picks the matching id; for example,
	/// SWIM_LOOK_UP 21 + 2 gives 23, SWIM_LOOK_DOWN.
	/// </summary>
	public const	int		RESBODY_SEB_WALK_UP =		0;
	public const	int		RESBODY_SEB_WALK_RIGHT =	1;
	public const	int		RESBODY_SEB_WALK_DOWN =		2;
	public const	int		RESBODY_SEB_WALK_LEFT =		3;
	public const	int		RESBODY_SEB_LOOK_UP =		4;
	public const	int		RESBODY_SEB_LOOK_RIGHT =	5;
	public const	int		RESBODY_SEB_LOOK_DOWN =		6;
	public const	int		RESBODY_SEB_LOOK_LEFT =		7;
	public const	int		RESBODY_SEB_NORMAL_GET =	8;
	public const	int		RESBODY_SEB_HATCHET =		9;
	public const	int		RESBODY_SEB_BUILD =			10;
	public const	int		RESBODY_SEB_HARVEST =		11;
	public const	int		RESBODY_SEB_SICKLE =		12;
	public const	int		RESBODY_SEB_SHOVEL =		13;
	public const	int		RESBODY_SEB_INSECT =		14;
	public const	int		RESBODY_SEB_JOY_JUMP =		15;
	public const	int		RESBODY_SEB_WATER =			16;
	public const	int		RESBODY_SEB_SWIM_WALK_UP =	17;
	public const	int		RESBODY_SEB_SWIM_WALK_RIGHT	=18;
	public const	int		RESBODY_SEB_SWIM_WALK_DOWN =19;
	public const	int		RESBODY_SEB_SWIM_WALK_LEFT =20;
	public const	int		RESBODY_SEB_SWIM_LOOK_UP =	21;
	public const	int		RESBODY_SEB_SWIM_LOOK_RIGHT	=22;
	public const	int		RESBODY_SEB_SWIM_LOOK_DOWN =	23;
	public const	int		RESBODY_SEB_SWIM_LOOK_LEFT =	24;
	public const	int		RESBODY_SEB_FISHING =		25;
	public const	int		RESBODY_SEB_SLEEP =			26;
	public const	int		RESBODY_SEB_RAFT_UP =		27;
	public const	int		RESBODY_SEB_RAFT_RIGHT =		28;
	public const	int		RESBODY_SEB_RAFT_DOWN =		29;
	public const	int		RESBODY_SEB_RAFT_LEFT =		30;
	public const	int		RESBODY_SEB_RAFT_SIDE =		31;
	/// <summary>
	/// From 32 upward come right-facing variants and other motions. A motion and its RIGHT variant
	/// sit at no fixed distance: HATCHET is 9 and HATCHET_RIGHT is 32, SICKLE is 12 and
	/// SICKLE_RIGHT is 44.
	/// </summary>
	public const	int		RESBODY_SEB_HATCHET_RIGHT =	32;
	public const	int		RESBODY_SEB_HARVEST_RIGHT =	33;
	public const	int		RESBODY_SEB_HAMMER_RIGHT =	34;
	public const	int		RESBODY_SEB_NORMAL_GET_RIGHT =	35;
	public const	int		RESBODY_SEB_CASKET_OPEN_RIGHT =36;
	public const	int		RESBODY_SEB_TALK_WAIT =	37;
	public const	int		RESBODY_SEB_EAT =	38;
	public const	int		RESBODY_SEB_EAT_RIGHT =	39;
	public const	int		RESBODY_SEB_CAUGHT =	40;
	public const	int		RESBODY_SEB_SHOVEL_RIGHT =	41;
	public const	int		RESBODY_SEB_JOY_JUMP_RIGHT =	42;
	public const	int		RESBODY_SEB_CASKET_OPEN =	43;
	public const	int		RESBODY_SEB_SICKLE_RIGHT =	44;
	public const	int		RESBODY_SEB_WATER_RIGHT =	45;
	public const	int		RESBODY_SEB_PLANE_EAT =	46;
	public const	int		RESBODY_SEB_PLANE_EAT_RIGHT =	47;
	public const	int		RESBODY_SEB_ACCIDENT_BODY =	48;
	public const	int		RESBODY_SEB_NORMAL_SLEEP =	49;
	public const	int		RESBODY_SEB_TALK_WAIT_RIGHT =	50;
	public const	int		RESBODY_SEB_RAFT = 51;
	public const	int		RESBODY_SEB_PASS = 52;

	public ResourceManager	resBody_;

	public ResourceManager	resHead_;

	//----------------------------------

	public const	int		RESGAME_SEB_UPINFOBAR				= 0;
	/// <summary>
	/// RESGAME_ ids cover 0 to 64 except 23 and 25, which have no name.
	/// </summary>
	public const	int		RESGAME_SEB_POINT_BAR				= 1;
	public const	int		RESGAME_SEB_DAY						= 2;
	public const	int		RESGAME_SEB_SELECT					= 3;
	public const	int		RESGAME_SEB_BTMBAR					= 4;
	public const	int		RESGAME_SEB_FRM_DESTRUCT			= 5;
	public const	int		RESGAME_SEB_KOUJI					= 6;
	public const	int		RESGAME_SEB_AM_PM					= 7;
	public const	int		RESGAME_SEB_SUNSET_ICON				= 8;
	public const	int		RESGAME_SEB_MOON_ICON				= 9;
	public const	int		RESGAME_SEB_ALPHA_BACK				= 10;
	public const	int		RESGAME_SEB_SEA_SIDE				= 11;
	public const	int		RESGAME_SEB_SEASON_ICON				= 12;
	public const	int		RESGAME_SEB_BUILD_PLANT				= 13;
	public const	int		RESGAME_SEB_HIDE_CHIP				= 14;
	public const	int		RESGAME_SEB_HIDE_HEIGHT				= 15;
	public const	int		RESGAME_SEB_AREA_CURSOR				= 16;
	public const	int		RESGAME_SEB_AREA_INFO				= 17;
	public const	int		RESGAME_SEB_AREA_PARENT_CUR			= 18;
	public const	int		RESGAME_SEB_MAP_AREA_CURSOR			= 19;
	public const	int		RESGAME_SEB_MAP_AREA_PAR_CUR		= 20;
	public const	int		RESGAME_SEB_MAPCHANGE				= 21;
	public const	int		RESGAME_SEB_CAPTURE_GAUGE			= 22;
	public const	int		RESGAME_SEB_BOTTOM_ISLAND			= 24;
	public const	int		RESGAME_SEB_CASKET					= 26;
	public const	int		RESGAME_SEB_OPERATOR				= 27;
	public const	int		RESGAME_SEB_SEARCH_OBJ				= 28;
	public const	int		RESGAME_SEB_HARVEST_ICON			= 29;
	public const	int		RESGAME_SEB_SEARCH_OBJ_NAZO			= 30;
	public const	int		RESGAME_SEB_FLAG					= 31;
	public const	int		RESGAME_SEB_CLIENT					= 32;
	public const	int		RESGAME_SEB_TRUCK					= 33;
	public const	int		RESGAME_SEB_GET_BACK				= 34;
	public const	int		RESGAME_SEB_CASKET_WOOD				= 35;
	/// <summary>
	/// Left and right pairs are adjacent only in places. MINI_HELI_RIGHT 37 and MINI_HELI_LEFT 38
	/// sit together, but WAIRO_RIGHT is 44 and WAIRO_LEFT is 61.
	/// </summary>
	public const	int		RESGAME_SEB_TRUCK_RIGHT				= 36;
	public const	int		RESGAME_SEB_MINI_HELI_RIGHT			= 37;
	public const	int		RESGAME_SEB_MINI_HELI_LEFT			= 38;
	public const	int		RESGAME_SEB_TRANSPORT_MONEY			= 39;
	public const	int		RESGAME_SEB_MINI_OPERATOR_LEFT		= 40;
	public const	int		RESGAME_SEB_MINI_OPERATOR_RIGHT		= 41;
	public const	int		RESGAME_SEB_HUNGRY_METER			= 42;
	public const	int		RESGAME_SEB_PUMKIN_RIGHT			= 43;
	public const	int		RESGAME_SEB_WAIRO_RIGHT				= 44;
	public const	int		RESGAME_SEB_CHIP_SET_EFFECT			= 45;
	public const	int		RESGAME_SEB_REBUILD_OK				= 46;
	public const	int		RESGAME_SEB_MAP_SHIP				= 47;
	public const	int		RESGAME_SEB_MINI_BALLOON			= 48;
	public const	int		RESGAME_SEB_MIDDLE_BAR				= 49;
	public const	int		RESGAME_SEB_HELP					= 50;
	public const	int		RESGAME_SEB_BOSS					= 51;
	public const	int		RESGAME_SEB_BOTTOM_COLISEUM			= 52;
	public const	int		RESGAME_SEB_BOTTOM_PIRATE_SHIP		= 53;
	public const	int		RESGAME_SEB_CASKET_BAG				= 54;
	public const	int		RESGAME_SEB_HOUSE_WAIT				= 55;
	public const	int		RESGAME_SEB_TROPHY_GET				= 56;
	public const	int		RESGAME_SEB_EMPTY_HOUSE				= 57;
	public const	int		RESGAME_SEB_BASKET					= 58;
	public const	int		RESGAME_SEB_MINI_BRIRILIN				= 59;
	public const	int		RESGAME_SEB_FRONTIER_INVEST			= 60;
	public const	int		RESGAME_SEB_WAIRO_LEFT				= 61;
	public const	int		RESGAME_SEB_TOUCH_ARROW				= 62;
	public const	int		RESGAME_SEB_TOUCH_SCR_ARW			= 63;
	public const	int		RESGAME_SEB_TOUCH_SCR_BAR			= 64;

	public ResourceManager	resGame_;

	//----------------------------------
	public const	int	RESEFFECT_SEB_BIG_SMOKE			= 0;
	/// <summary>
	/// RESEFFECT_ ids jump from 6 to 11, from 35 to 47 and from 47 to 54. Nothing is named at 7–10,
	/// 36–46 or 48–53.
	/// </summary>
	public const	int	RESEFFECT_SEB_CHANGE_SMOKE		= 1;
	public const	int	RESEFFECT_SEB_HIT_S				= 2;
	public const	int	RESEFFECT_SEB_HIT_M				= 3;
	public const	int	RESEFFECT_SEB_HIT_L				= 4;
	public const	int	RESEFFECT_SEB_SEARCH_DASH_LEFT	= 5;
	public const	int	RESEFFECT_SEB_SEARCH_DASH_RIGHT	= 6;
	public const	int	RESEFFECT_SEB_STATE_ERR_PARALYSIS = 11;
	public const	int	RESEFFECT_SEB_STATE_ERR_CONFU	= 12;
	public const	int	RESEFFECT_SEB_STATE_ERR_SLEEP	= 13;
	public const	int	RESEFFECT_SEB_STATE_ERR_POISON	= 14;
	public const	int	RESEFFECT_SEB_BIG_HIT			= 15;
	public const	int	RESEFFECT_SEB_FLYING_SMOKE		= 16;
	public const	int	RESEFFECT_SEB_HEAL				= 17;
	public const	int	RESEFFECT_SEB_WINDOW_ITEM_HEART	= 18;
	public const	int	RESEFFECT_SEB_GET_EFFECT		= 19;
	public const	int	RESEFFECT_SEB_NAIL				= 20;
	public const	int	RESEFFECT_SEB_EDGE				= 21;
	public const	int	RESEFFECT_SEB_LANDING			= 22;
	public const	int	RESEFFECT_SEB_CAPTURE_OK		= 23;
	public const	int	RESEFFECT_SEB_CAPTURE_NO		= 24;
	/// <summary>
	/// HIT_NORMAL through HIT_THUNDER (25–30) follow the same element order as SKILL_EFF_HIT_NORMAL
	/// through SKILL_EFF_HIT_THUNDER (1–6), so each pair differs by 24. For example,
	/// RESEFFECT_SEB_HIT_WATER 27 − 24 = SKILL_EFF_HIT_WATER 3.
	/// </summary>
	public const	int	RESEFFECT_SEB_HIT_NORMAL		= 25;
	public const	int	RESEFFECT_SEB_HIT_FLAME			= 26;
	public const	int	RESEFFECT_SEB_HIT_WATER			= 27;
	public const	int	RESEFFECT_SEB_HIT_WIND			= 28;
	public const	int	RESEFFECT_SEB_HIT_STONE			= 29;
	public const	int	RESEFFECT_SEB_HIT_THUNDER		= 30;
	public const	int	RESEFFECT_SEB_STAR				= 31;
	public const	int	RESEFFECT_SEB_PARAM_UP			= 32;
	public const	int	RESEFFECT_SEB_PARAM_DOWN		= 33;
	public const	int	RESEFFECT_SEB_KIRAMEKI			= 34;
	public const	int	RESEFFECT_SEB_CHANGE_SMOKE_CENTER = 35;
	public const	int	RESEFFECT_SEB_EXPLOSION			= 47;
	public const	int	RESEFFECT_SEB_ALL_SLASH			= 54;
	public const	int	RESEFFECT_SEB_SWEAT				= 55;

	public ResourceManager	resEffect_;

	//----------------------------------
	public const	int	SKILL_EFF_DEAD_EFFECT			= 0;
	/// <summary>
	/// SKILL_EFF_ ids run 0 to 11 with no gaps and are numbered separately from RESEFFECT_. Apart
	/// from the hit run above, equal names do not share values: NAIL is 9 here and 20 in
	/// RESEFFECT_, EDGE is 10 here and 21 there.
	/// </summary>
	public const	int	SKILL_EFF_HIT_NORMAL			= 1;
	public const	int	SKILL_EFF_HIT_FLAME				= 2;
	public const	int	SKILL_EFF_HIT_WATER				= 3;
	public const	int	SKILL_EFF_HIT_WIND				= 4;
	public const	int	SKILL_EFF_HIT_STONE				= 5;
	public const	int	SKILL_EFF_HIT_THUNDER			= 6;
	public const	int	SKILL_EFF_HP_HEAL				= 7;
	public const	int	SKILL_EFF_MP_HEAL				= 8;
	public const	int	SKILL_EFF_NAIL					= 9;
	public const	int	SKILL_EFF_EDGE					= 10;
	public const	int	SKILL_EFF_BIG_HIT				= 11;

	//----------------------------------


	public const	int	RESENEMY_SEB_SHADOW	=	0;
	/// <summary>
	/// Enemy direction blocks start at 1, one past the shadow entry at 0. They keep the up, right,
	/// down, left order used by the RESBODY_ ids, so the same 0–3 direction offset applies to base
	/// 1 (walk) or base 5 (look). Ids above 8 are sparse: 9, 18, 19, 32, 34 and 37 to 39.
	/// </summary>
	public const	int	RESENEMY_SEB_WALK_UP =	1;
	public const	int	RESENEMY_SEB_WALK_RIGHT =	2;
	public const	int	RESENEMY_SEB_WALK_DOWN =	3;
	public const	int	RESENEMY_SEB_WALK_LEFT =	4;
	public const	int	RESENEMY_SEB_LOOK_UP =	5;
	public const	int	RESENEMY_SEB_LOOK_RIGHT =	6;
	public const	int	RESENEMY_SEB_LOOK_DOWN =	7;
	public const	int	RESENEMY_SEB_LOOK_LEFT =	8;
	public const	int	RESENEMY_SEB_HARVEST_GET =	9;
	public const	int	RESENEMY_SEB_SEARCH_DASH_LEFT =	18;
	public const	int	RESENEMY_SEB_SEARCH_DASH_RIGHT =	19;
	public const	int	RESENEMY_SEB_LVUP =	32;
	public const	int	RESENEMY_SEB_SKILL_DOWN =	34;
	public const	int	RESENEMY_SEB_MAP_EAT = 37;
	public const	int	RESENEMY_SEB_MAP_SLEEP = 38;
	public const	int	RESENEMY_SEB_LVUP_LEFT = 39;

	public ResourceManager	resEnemy_;

	//----------------------------------
	public const	int	RESWINDOW_FOUNDATION = 0;
	/// <summary>
	/// Window item ids run 0 to 24 with no gaps and, unlike most sprite groups here, have no _SEB_
	/// infix.
	/// </summary>
	public const	int	RESWINDOW_RESEARCH_BASE = 1;
	public const	int	RESWINDOW_RESEARCH_NOW = 2;
	public const	int	RESWINDOW_MAIN_SUB = 3;
	public const	int	RESWINDOW_POINT_LIST = 4;
	public const	int	RESWINDOW_EQUIP_BALLOON = 5;
	public const	int	RESWINDOW_LVUP_GAUGE = 6;
	public const	int	RESWINDOW_EQUIP_BACK = 7;
	public const	int	RESWINDOW_RESEARCH_HOUSE = 8;
	public const	int	RESWINDOW_HEART_LIST = 9;
	public const	int	RESWINDOW_SEARCH_END_BAR = 10;
	public const	int	RESWINDOW_SEARCH_END_TITLE = 11;
	public const	int	RESWINDOW_BUILD_TYPE = 12;
	public const	int	RESWINDOW_MENU_ICON = 13;
	public const	int	RESWINDOW_INFO_BAR = 14;
	public const	int	RESWINDOW_GACHA_CURTAIN = 15;
	public const	int	RESWINDOW_GACHA_STAGE = 16;
	public const	int	RESWINDOW_BOOK_PARTS = 17;
	public const	int	RESWINDOW_GACHA_STAGE_CURTAIN = 18;
	public const	int	RESWINDOW_KINGDOM = 19;
	public const	int	RESWINDOW_SEARCH_NOW = 20;
	public const	int	RESWINDOW_CLOUD = 21;
	public const	int	RESWINDOW_PAPER_SNOW_FALL = 22;
	public const	int	RESWINDOW_REMOVE_ENEMY = 23;
	public const	int	RESWINDOW_FAQ_FRAME = 24;

	public ResourceManager	resWindowItem_;

	//----------------------------------
	public const	int	RESINSTALL_SEB_INSTALL_BONUS			=	0;
	/// <summary>
	/// Four install-bonus entries, 0 to 3, with no gaps.
	/// </summary>
	public const	int	RESINSTALL_SEB_INSTALL_BONUS_CAMPAIGN	=	1;
	public const	int	RESINSTALL_SEB_BRIRILIN_WAIT				=	2;
	public const	int	RESINSTALL_SEB_SOFUKO_WAIT				=	3;

	public ResourceManager	resInstallBonus_;

	public ResourceManager	resWorldChip_;

	//----------------------------------
	//	チンパン
	public const	int	RESCHINPAN_WAIT = 0;
	/// <summary>
	/// Three entries, 0 to 2, with no _END value.
	/// </summary>
	public const	int	RESCHINPAN_OK = 1;
	public const	int	RESCHINPAN_CAUGHT = 2;

	public ResourceManager	resChinpan_;

	//----------------------------------
	//	メイン画面以外で再生されるものもいるがまとめて管理

	public const	int	RESSND_BGM_BATTLE_BOSS = 0;
	/// <summary>
	/// BGM and SE share one sequence: BGM 0–7, SE 8–24, then BGM_MAIN_INTORO at 25 between SE ids,
	/// and SE again at 26–34. The BGM/SE prefix, not the numeric range, tells which kind an id is.
	/// </summary>
	public const	int	RESSND_BGM_BATTLE_NORMAL = 1;
	public const	int RESSND_BGM_BATLLE_INTRO = 2;
	public const	int RESSND_BGM_MAIN = 3;
	public const	int RESSND_BGM_MAIN_NIGHT = 4;
	public const	int RESSND_BGM_TITLE_MAE = 5;
	public const	int	RESSND_BGM_TITLE_USHIRO = 6;
	public const	int RESSND_BGM_UKIUKI = 7;

	/// <summary>
	/// SE_01 has the lowest SE value, 8, even though its name sorts apart from the descriptive SE
	/// names.
	/// </summary>
	public const	int RESSND_SE_01 = 8;
	public const	int RESSND_SE_ATTACK_ENEMY = 9;
	public const	int RESSND_SE_ATTACK_HERO = 10;
	public const	int RESSND_SE_CONSTRUCT_A = 11;
	public const	int RESSND_SE_CONSTRUCT_B = 12;
	public const	int RESSND_SE_DRUM_ROLL = 13;
	public const	int RESSND_SE_KANASHIMI = 14;
	public const	int RESSND_SE_KIRAN = 15;
	public const	int RESSND_SE_LVUP = 16;
	public const	int RESSND_SE_PINGPONG = 17;
	public const	int RESSND_SE_RUNAWAY = 18;
	public const	int RESSND_SE_YOROKOBI = 19;
	public const	int RESSND_SE_WIN = 20;
	public const	int RESSND_SE_MORNING = 21;
	public const	int RESSND_SE_NIGHT = 22;
	public const	int RESSND_SE_DAMAGE = 23;
	public const	int RESSND_SE_DEATH = 24;
	public const	int RESSND_BGM_MAIN_INTORO = 25;
	public const	int RESSND_SE_SECCHI = 26;
	public const	int RESSND_SE_DESTRUCT = 27;
	public const	int RESSND_SE_AURA = 28;
	public const	int RESSND_SE_PERFECT = 29;
	public const	int RESSND_SE_MAGIC = 30;
	public const	int RESSND_SE_HEAL = 31;
	public const	int RESSND_SE_SLASH = 32;
	public const	int RESSND_SE_WAVE = 33;
	public const	int RESSND_SE_SMOKE = 34;

	/// <summary>
	/// One past the highest sound id, RESSND_SE_SMOKE (34), so 35 is the exclusive count of sound
	/// ids 0 to 34.
	/// </summary>
	public const	int	RESSOUND_SND_END = 35;
	public ResourceManager	resSound_;
	public int		playSeCount_;

	//-----------------------------------------------------------
	//	ソフトキーの種類
	//-----------------------------------------------------------
	public const	int SOFT_NONE = 0;
	/// <summary>
	/// Soft key ids run 0 to 35 with no gaps, and SOFT_NONE 0 is also the default of an unset int.
	/// SOFT_KAIZYO (13) and SOFT_KAIJO (25) are separate ids with different values.
	/// </summary>
	public const	int SOFT_KETTEI = 1;
	public const	int SOFT_SYURYOU = 2;
	public const	int SOFT_MODORU = 3;
	public const	int SOFT_HAI = 4;
	public const	int SOFT_IIE = 5;
	public const	int SOFT_KAKUNIN = 6;
	public const	int SOFT_SAVE = 7;
	public const	int SOFT_MENU = 8;
	public const	int SOFT_MY = 9;
	public const	int SOFT_HIGH_RANK = 10;
	public const	int SOFT_SITE = 11;
	public const	int SOFT_HOSOKU = 12;
	public const	int SOFT_KAIZYO = 13;
	public const	int SOFT_SYOUSAI = 14;
	public const	int SOFT_HAZUSU = 15;
	public const	int SOFT_KAIMEI = 16;
	public const	int SOFT_ROTATE = 17;
	public const	int SOFT_KAISI = 18;
	public const	int SOFT_KIRIKAE = 19;
	public const	int SOFT_SKIP = 20;
	public const	int SOFT_MAP = 21;
	public const	int SOFT_STATUS = 22;
	public const	int SOFT_HELP = 23;
	public const	int SOFT_AUTO = 24;
	public const	int SOFT_KAIJO = 25;
	public const	int SOFT_SETTEI = 26;
	public const	int SOFT_MIGIHE = 27;
	public const	int SOFT_CANCEL = 28;
	public const	int SOFT_ESCAPE = 29;
	public const	int SOFT_AURA = 30;
	public const	int SOFT_RIREKI = 31;
	public const	int SOFT_KIYAKU = 32;
	public const	int SOFT_RENAME = 33;
	public const	int SOFT_SUPPORT = 34;
	public const	int SOFT_RESTORE = 35;

	//-----------------------------------------------------------
	//	システムデータ
	//-----------------------------------------------------------
	public const	int	SYSSAVEP_END = 0;

	//-----------------------------------------------------------
	public const	int	SYSSAVEI_VER					=	0;	//	変更したら必ずデータロード取り消し！！（アプリをぶっ壊していました！）
	/// <summary>
	/// SYSSAVEI_ ids run 0 to 31 with no gaps, and SYSSAVEI_END 32 is one past the last, an
	/// exclusive count. SYSSAVEL_, SYSSAVES_ and SYSSAVEB_ follow the same pattern with their own
	/// _END values.
	/// </summary>
	public const	int	SYSSAVEI_FLAG					=	1;
	public const	int	SYSSAVEI_DLCNT					=	2;
	public const	int	SYSSAVEI_BGM_LEVEL				=	3;
	public const	int	SYSSAVEI_SE_LEVEL				=	4;
	public const	int	SYSSAVEI_REGIST_WAIT			=	5;
	/// <summary>
	/// The four DATE ids follow slot order, so DATE id = 5 + RSSYS slot. For example, RSSYS_AUTO1
	/// (3) + 5 gives 8, which is SYSSAVEI_AUTO1_DATE.
	/// </summary>
	public const	int	SYSSAVEI_SAVE1_DATE				=	6;
	public const	int	SYSSAVEI_SAVE2_DATE				=	7;
	public const	int	SYSSAVEI_AUTO1_DATE				=	8;
	public const	int	SYSSAVEI_AUTO2_DATE				=	9;
	public const	int	SYSSAVEI_CURRENT_SAVE			=	10;
	public const	int	SYSSAVEI_OPEN_HIGHSPEED			=	11;
	public const	int	SYSSAVEI_CUR_SELECT_TYPE		=	12;
	public const	int	SYSSAVEI_PLAY_BONUS_GOLD		=	13;
	public const	int	SYSSAVEI_PLAY_BONUS_TIME		=	14;
	public const	int	SYSSAVEI_EVENT_CAPTURE			=	15;
	public const	int	SYSSAVEI_SHOW_MENU_MARKET_HISTORY=	16;
	public const	int	SYSSAVEI_AUTO_BATTLE_OK			=	17;
	public const	int	SYSSAVEI_GO_MARKET_FLAG			=	18;
	public const	int	SYSSAVEI_FIRST_BOOT				=	19;
	public const	int	SYSSAVEI_SCREEN_ORIENTATION		=	20;
	public const	int	SYSSAVEI_CURRENCY				=	21;
	public const	int	SYSSAVEI_PADMODE				=	22;
	public const	int	SYSSAVEI_BOOT_COUNT				=	23;
	public const	int	SYSSAVEI_OSUMAI_COUNT			=	24;
	public const	int	SYSSAVEI_SOCCER_COUNT			=	25;
	public const	int	SYSSAVEI_OLD_SCREEN_ORIENTATION	=	26;
	public const	int	SYSSAVEI_OPEN_MEDAL_HISTORY		=	27;
	public const	int	SYSSAVEI_USER_AGREEMENT			=	28;
	public const	int	SYSSAVEI_INSTALL_BONUS_TALK		=	29;
	public const	int	SYSSAVEI_UNITY_VERSION			=	30;
	public const	int	SYSSAVEI_RESTORATION_DATA		=	31;
	public const	int	SYSSAVEI_END					=	32;
	//-----------------------------------------------------------
	public const	int	SYSSAVEL_HIGHSCORE = 0;
	/// <summary>
	/// Four entries, with SYSSAVEL_END 4 as their count. Plain and NET variants alternate
	/// (HIGHSCORE 0, NET 1, MONEY 2, MONEY_NET 3), so bit 0 of the id marks the NET one.
	/// </summary>
	public const	int	SYSSAVEL_NET_HIGHSCORE = 1;
	public const	int	SYSSAVEL_MONEY_HIGHSCORE = 2;
	public const	int	SYSSAVEL_MONEY_NET_HIGHSCORE = 3;
	public const	int	SYSSAVEL_END = 4;
	//-----------------------------------------------------------
	//	リソースフラグ
	public const	int	SYSSAVE_FLAG_RES_DOWNLOADED		=	0x01;

	//-----------------------------------------------------------
	public const	int	SYSSAVES_HIGHSCORE_NAME			=	0;
	/// <summary>
	/// Name and money ids pair at a distance of two: name + 2 = money. For example, SAVE1_NAME 2
	/// gives SAVE1_MONEY 4, and AUTO1_NAME 6 gives AUTO1_MONEY 8. SYSSAVES_END 14 is one past the
	/// last id, TIME_ZONE 12... OLDBUY 13.
	/// </summary>
	public const	int	SYSSAVES_MONEY_HIGHSCORE_NAME	=	1;
	public const	int	SYSSAVES_SAVE1_NAME				=	2;
	public const	int	SYSSAVES_SAVE2_NAME				=	3;
	public const	int	SYSSAVES_SAVE1_MONEY			=	4;
	public const	int	SYSSAVES_SAVE2_MONEY			=	5;
	public const	int	SYSSAVES_AUTO1_NAME				=	6;
	public const	int	SYSSAVES_AUTO2_NAME				=	7;
	public const	int	SYSSAVES_AUTO1_MONEY			=	8;
	public const	int	SYSSAVES_AUTO2_MONEY			=	9;
	public const	int	SYSSAVES_ERROR					=	10;
	public const	int	SYSSAVES_UIM					=	11;
	public const	int	SYSSAVES_TIME_ZONE				=	12;
	public const	int	SYSSAVES_OLDBUY					=	13;
	public const	int	SYSSAVES_END					=	14;

	//-----------------------------------------------------------
	//	システムバイナリーデータ
	//-----------------------------------------------------------
	public const	int	SYSSAVEB_CAPTURE = 0;
	/// <summary>
	/// Binary system entries run 0 to 16 with no gaps; SYSSAVEB_END 17 is their count.
	/// </summary>
	public const	int	SYSSAVEB_SURVIVAL_LV = 1;
	public const	int	SYSSAVEB_TROPHY = 2;
	public const	int	SYSSAVEB_CONS_ITEM = 3;
	public const	int	SYSSAVEB_EQUIP_ITEM = 4;
	public const	int	SYSSAVEB_MASTER = 5;
	public const	int	SYSSAVEB_MAIN_MEMBAR = 6;
	public const	int	SYSSAVEB_FLAG = 7;
	public const	int	SYSSAVEB_REBUILD = 8;
	public const	int	SYSSAVEB_ENEMY_BOOK = 9;
	public const	int	SYSSAVEB_EQUIP_LVUP = 10;
	public const	int	SYSSAVEB_MARKET = 11;
	public const	int	SYSSAVEB_BRIRILIN_SERVICE = 12;
	public const	int	SYSSAVEB_V3_COSUME_INFO = 13;
	public const	int	SYSSAVEB_INSTALL = 14;
	public const	int	SYSSAVEB_BRIRILIN_CLUB = 15;
	public const	int	SYSSAVEB_IMG_ATLAS = 16;
	public const	int	SYSSAVEB_END = 17;
	//-----------------------------------------------------------
	public Property	sysSave_;

	//-----------------------------------------------------------
	//	セーブベース用データ
	//-----------------------------------------------------------
	public const	int	SAVEP_EVENT_NUM = 0;
	/// <summary>
	/// SAVEP_, SAVEL_ and SAVES_ each have one entry at 0, with _END 1.
	/// </summary>
	public const	int	SAVEP_END = 1;
	//-----------------------------------------------------------
	public const	int	SAVEI_INIT = 0;
	/// <summary>
	/// SAVEI_ ids run 0 to 18 with no gaps, and SAVEI_END 19 is the count. SAVEI_UNITY_VERSION (14)
	/// and SYSSAVEI_UNITY_VERSION (30) have different values because each group is numbered on its
	/// own.
	/// </summary>
	public const	int	SAVEI_YEAR = 1;
	public const	int	SAVEI_MONTH = 2;
	public const	int	SAVEI_SEC = 3;
	public const	int	SAVEI_CURSOR_X = 4;
	public const	int	SAVEI_CURSOR_Y = 5;
	public const	int	SAVEI_QUALITY = 6;
	public const	int	SAVEI_GAME_SPEED = 7;
	public const	int	SAVEI_ENDING = 8;
	public const	int	SAVEI_HUMAN_COUNT = 9;
	public const	int	SAVEI_SAVEDATA_VERSION = 10;
	public const	int	SAVEI_TIMEZONE_EFFECT = 11;
	public const	int	SAVEI_LV_UP_ITEM_COUNT = 12;
	public const	int	SAVEI_SLOT_UP_ITEM_COUNT = 13;
	public const	int	SAVEI_UNITY_VERSION = 14;
	public const	int	SAVEI_RESTORE_OLD_LOAD = 15;
	public const	int	SAVEI_RESTORE_OLD_BUY = 16;
	public const	int	SAVEI_RESTORE_IOS_MEDAL = 17;
	public const	int	SAVEI_ADDED_INIT_COIN_LOG = 18;
	public const	int	SAVEI_END = 19;
	//-----------------------------------------------------------
	public const	int	SAVEL_MONEY = 0;
	public const	int	SAVEL_END = 1;
	//-----------------------------------------------------------
	public const	int	SAVES_NAME = 0;
	public const	int	SAVES_END = 1;
	//-----------------------------------------------------------
	//	セーブバイナリーデータ
	//-----------------------------------------------------------
	public const	int	SAVEB_MAP = 0;
	/// <summary>
	/// Ids skip 17 (REBUILD 16 is followed by ENEMY 18), while SAVEB_END is 23, one past the
	/// highest id 22. A loop from 0 to SAVEB_END - 1 therefore also reaches the unnamed 17.
	/// </summary>
	public const	int	SAVEB_CHIP_MODEL = 1;
	public const	int	SAVEB_SURVIVAL = 2;
	public const	int	SAVEB_PLAYER = 3;
	public const	int	SAVEB_HUMAN = 4;
	public const	int	SAVEB_EVENT = 5;
	public const	int	SAVEB_COURSE = 6;
	public const	int	SAVEB_SEARCH_EVENT = 7;
	public const	int	SAVEB_RESEARCH = 8;
	public const	int	SAVEB_CONSUMABLES = 9;
	public const	int	SAVEB_AREA = 10;
	public const	int	SAVEB_EQUIP = 11;
	public const	int	SAVEB_SKILL = 12;
	public const	int	SAVEB_ISLAND = 13;
	public const	int	SAVEB_CHAR = 14;
	public const	int	SAVEB_GROUP = 15;
	public const	int	SAVEB_REBUILD = 16;
	public const	int	SAVEB_ENEMY = 18;
	public const	int	SAVEB_TROPHY = 19;
	public const	int	SAVEB_INSTALL = 20;
	public const	int	SAVEB_CONSUME_INFOS = 21;
	public const	int	SAVEB_BRIRILIN_SERVICE = 22;
	public const	int	SAVEB_END = 23;
	//-----------------------------------------------------------
	public Property	save_;

	//-----------------------------------------------------------
	//	DataList
	//	マスターデータ
	//-----------------------------------------------------------
	//----------------------------------------
	//	時間の流れ
	//----------------------------------------
	public const	int	DAY_SECOND = 320;				//	なんか１日が何ライムなのかで制限があったので小さく押さえておく
	public const	int	FRAME_TIME = 13;
	public const	int	ONE_DAY_WEEK = 4;
	public const	int	ENDING_YEAR = 15;

	/// <summary>
	/// Units step up by whole factors: TIME_HOUR 3600 = 60 × TIME_MINUTE, TIME_WEEK 86400 = 24 ×
	/// TIME_HOUR, TIME_MONTH 345600 = 4 × TIME_WEEK (4 is also ONE_DAY_WEEK), and TIME_YEAR 4147200
	/// = 12 × TIME_MONTH.
	/// </summary>
	public const	int	TIME_MINUTE = 60;				//	分
	public const	int	TIME_HOUR = 3600;				//	時
	public const	int	TIME_WEEK = 86400;				//	週
	public const	int	TIME_MONTH = 345600;			//	月
	/// <summary>
	/// With 4 TIME_WEEK units per month and 12 months, one year holds 48 TIME_WEEK units.
	/// </summary>
	public const	int	TIME_YEAR = 4147200;			//	年

	/// <summary>
	/// This three-way split is separate from the four TIME_ZONE_ ids further down. The two groups
	/// give evening and night different values: 1 and 2 here, 2 and 3 there.
	/// </summary>
	public const	int	TIMEZONE_MORNING = 0;
	public const	int	TIMEZONE_EVENING = 1;
	public const	int	TIMEZONE_NIGHT = 2;
	//
	public java.util.Vector popupScriptBuffer_;
	/// <summary>
	/// Static, like currentSaveSlot_, so these are shared by every AppData instance. The other
	/// arrays here belong to one instance.
	/// </summary>
	public static string[] eventMsgs_;
	public static int currentSaveSlot_;
	public string[] characterSource_;
	public string[] helpText_;
	public string[] occupationList_;
	/// <summary>
	/// Each master-data array is null until assigned, and entries are reached by index, so any id
	/// used for a lookup must stay below that array's Length.
	/// </summary>
	public data.ChipModel[] chipModel_;
	public data.VehicleModel[] vehicleList_;
	public data.Character[] charList_;
	public data.Survival[] survivalList_;
	public data.Enemy[] enemyList_;
	public data.Stage[] stageList_;
	public data.Group[] groupList_;
	public data.Course[] courseList_;
	public data.Motion[] motionList_;
	public data.Island[] islandList_;
	public data.WorldChipModel[] worldChipModelList_;
	public data.FixEvent[] eventList_;
	public data.SearchEvent[] searchEventList_;
	public data.SkillGroup[] skillGroup_;
	public data.Research[] researchList_;
	public data.Area[] areaList_;
	public data.Client[] clientList_;
	public data.Equip[] equipList_;
	public data.News[] newsList_;
	public data.Lineup[] lineupList_;
	public string[] notesList_;

	public data.Install[] installList_;

	public data.Skill[] skillList_;
	public data.SkillEffect[] skillEffectList_;
	public data.Consumables[] consList_;
	public data.Rebuild[] rebuildList_;
	public data.Harvest[] harvestList_;
	public data.Trophy[] trophyList_;
	public data.Talk[] talkList_;

	//	全時刻における世界地図の形状・・
	public game.WorldMap worldMap_;

	//	縄張り判定のためにどこに誰がいるのかの情報を
	//	ない時	== null
	//	ある時	== 男Humanの時 && Humanが提供するイメージ画像が領域の左上と接している
	//			== 女Humanの時 && Humanが提供するイメージ画像が領域の右下と接している
	//	になるようにする。左上右下はいいかげん。フィールドマップの隅ではそのかぎりではないため。
	//	主に真ん中算出用の座標を返さなければならないので、図形的限界がある。

	public const	int	HUMAN_RESIDENT = 0;
	/// <summary>
	/// Three human kinds: resident 0, guest 1, enemy 2. HUMAN_END 3 is one past the last kind.
	/// </summary>
	public const	int	HUMAN_GUEST = 1;
	public const	int	HUMAN_ENEMY = 2;
	public const	int	HUMAN_END = 3;
	/// <summary>
	/// An array of Vector that is null until allocated. An array of length HUMAN_END has one slot
	/// for each HUMAN_ id.
	/// </summary>
	public java.util.Vector[] humans_;

	public game.Player player_;

	//-------------------------------------
	//	カーソルの形状をenterにしたい位置
	public const	int	WINDOW1_WIDTH = 194;
	public const	int	WINDOW1_HEIGHT = 148;

	public string	platform_;

	//=====================================================================
	//	ここに通信データをすべてためておく。
	//	通信を始めだしたら、先頭からデータを蓋抜くので１番目が残っていたら
	//	通信きめ！
	//=====================================================================
	public java.util.Vector	strTable_;

 	//	矩形は
 	//	左
 	//	上
 	//	右
 	//	下
 	//	の順番になっています
	public const	int	RECT_LEFT = 0;
	/// <summary>
	/// Because the four values are edges, not a size, width is [RECT_RIGHT] - [RECT_LEFT] and
	/// height is [RECT_BOTTOM] - [RECT_TOP]. For example, {10, 20, 50, 60} is 40 wide and 40 tall.
	/// RECT_END 4 is the array length.
	/// </summary>
	public const	int	RECT_TOP = 1;
	public const	int	RECT_RIGHT = 2;
	public const	int	RECT_BOTTOM = 3;
	public const	int	RECT_END = 4;

	//-------------------------------
	//	南国トロピカル新聞
	public const	string	NEWS_NAME = "南国トロピカル新聞";

	//-------------------------------
	//	季節
	public const	int	SEASON_SPRING = 0;
	/// <summary>
	/// Seasons run 0 to 3, with SEASON_END 4 as the count. (SEASON_WINTER + 1) % SEASON_END gives
	/// 0, SEASON_SPRING, so a modulo wraps the year.
	/// </summary>
	public const	int	SEASON_SUMMER = 1;
	public const	int	SEASON_AUTUMN = 2;
	public const	int	SEASON_WINTER = 3;
	public const	int	SEASON_END = 4;

	//----------------------------------
	//	広告プリント時状況一覧
	public const	int	TIMING_NONE = 0;
	/// <summary>
	/// Timing ids run 0 to 5 with no gaps, and TIMING_END 6 is the count.
	/// </summary>
	public const	int	TIMING_FRAME = 1;
	public const	int	TIMING_DAY = 2;
	public const	int	TIMING_WEEK = 3;
	public const	int	TIMING_MONTH = 4;
	public const	int	TIMING_3MONTH = 5;
	public const	int	TIMING_END = 6;
	//---------------------
	public int	checkScriptWait_;
	/// <summary>
	/// checkScriptWait_ starts at 0. checkScriptIndex_ and checkScriptData_ are null until
	/// allocated. checkScriptData_ is jagged, so each inner array has its own length and has to be
	/// allocated separately.
	/// </summary>
	public int[]	checkScriptIndex_;
	public data.BaseData[][]	checkScriptData_;

	/// <summary>
	/// Static bool, so it starts false and is shared by all AppData instances.
	/// </summary>
	public static bool p904_;	//	汎用フラグ。自動でポップアップ出さないようにする。

	/// <summary>
	/// Private, so only AppData's own members can reach this thread and its counter.
	/// lockThreadCount_ starts at 0.
	/// </summary>
	private java.lang.JThread lockThread_;
	private int lockThreadCount_;
	//-------------------------------

	public system.form.BillingForm receiveMedalDialog_;

	public int saveLine_;

	//===================================
	//

	//	int[] tableなら
	//	table[0]に配列のサイズが
	//	そこから連番で処理をしていく

	int[]	playSeFinal_table =
			{
				RESSND_SE_AURA,
				RESSND_SE_ATTACK_ENEMY,
				RESSND_SE_CONSTRUCT_A,
				RESSND_SE_CONSTRUCT_B,
				RESSND_SE_DAMAGE,
				RESSND_SE_DEATH,
				RESSND_SE_DESTRUCT,
				RESSND_SE_DRUM_ROLL,
				RESSND_SE_HEAL,
				RESSND_SE_KANASHIMI,
				RESSND_SE_KIRAN,
				RESSND_SE_LVUP,
				RESSND_SE_MAGIC,
				RESSND_SE_MORNING,
				RESSND_SE_NIGHT,
				RESSND_SE_PERFECT,
				RESSND_SE_PINGPONG,
				RESSND_SE_RUNAWAY,
				RESSND_SE_SECCHI,
				RESSND_SE_SLASH,
				RESSND_SE_SMOKE,
				RESSND_SE_WAVE,
				RESSND_SE_WIN,
				RESSND_SE_YOROKOBI,
			    RESSND_SE_01
			};

	//-------------------

	public const	int	DATA_CHIP_MODEL = 0;
	/// <summary>
	/// Data kind ids run 0 to 9 with no gaps and no _END value.
	/// </summary>
	public const	int	DATA_CARD = 1;
	public const	int	DATA_VEHICLE = 2;
	public const	int	DATA_CHAR = 3;
	public const	int	DATA_ITEM = 4;
	public const	int	DATA_ENEMY = 5;
	public const	int	DATA_EVENT = 6;
	public const	int	DATA_SEARCH_EVENT = 7;
	public const	int	DATA_COURSE = 8;
	public const	int	DATA_AREA = 9;

	//-------------------
	//	通信中ロック状態
	//-------------------
	private const	int	SENDSTATE_WAIT = 0;
	private const	int	SENDSTATE_CONNECTING = 1;
	/// <summary>
	/// Starts at 0, which equals SENDSTATE_WAIT, so a new AppData is in the waiting state before
	/// any assignment.
	/// </summary>
	private int			sendState_;
	//-------------------

	public const	int	GOBJTYPE_FUKIDASHI = 0;
	/// <summary>
	/// Object type ids run 0 to 11 with no gaps. They are small ids, not the bit masks in
	/// GOBJTYPEBITS_ below.
	/// </summary>
	public const	int	GOBJTYPE_HUMAN = 1;
	public const	int	GOBJTYPE_MAPCHIP = 2;
	public const	int	GOBJTYPE_VEHICLE = 3;
	public const	int	GOBJTYPE_GAME = 4;
	public const	int	GOBJTYPE_EFFECT = 5;
	public const	int	GOBJTYPE_ENEMY = 6;
	public const	int	GOBJTYPE_HARVEST_ICON = 7;
	public const	int	GOBJTYPE_WORLD_CHIP = 8;
	public const	int	GOBJTYPE_INVEST_HELI = 9;
	public const	int	GOBJTYPE_MAP_VEHICLE = 10;
	public const	int	GOBJTYPE_MAIN_VEHICLE = 11;
	//-----------
	public const	int	GOBJTYPEBITS_ALL = 0x0FFFFFFF;
	/// <summary>
	/// ALL sets the low 28 bits (0x0FFFFFFF) and leaves the top four bits of the int clear,
	/// including the sign bit. 2D is bit 0 alone, so ALL &amp; 2D is non-zero.
	/// </summary>
	public const	int	GOBJTYPEBITS_2D = 0x00000001;
	//-----------
	public const	int	GOBJP_TYPE = 0;
	/// <summary>
	/// An object parameter array of GOBJP_END (10) ints holds type, id, depth, SEB, frame, x, y,
	/// flag, layer and alpha at these fixed positions. Adding a field means raising GOBJP_END with
	/// it.
	/// </summary>
	public const	int	GOBJP_ID = 1;
	public const	int	GOBJP_DEPTH = 2;
	public const	int	GOBJP_SEB = 3;
	public const	int	GOBJP_FRAME = 4;
	public const	int	GOBJP_X = 5;	//	フレーム分補正含められた座標
	public const	int	GOBJP_Y = 6;
	public const	int	GOBJP_FLAG = 7;
	public const	int	GOBJP_LAYER = 8;
	public const	int	GOBJP_ALPHA = 9;
	public const	int	GOBJP_END = 10;
	//-----------
	public const	int	ZSCALE = 100;
	/// <summary>
	/// ZLIST_ ids run 0 to 3, with ZLIST_END 4 as their count.
	/// </summary>
	public const	int	ZLIST_NORMAL = 0;
	public const	int	ZLIST_OFFSCREEN1 = 1;
	public const	int	ZLIST_OFFSCREEN2 = 2;
	public const	int	ZLIST_TMP = 3;
	public const	int	ZLIST_END = 4;

	public java.util.Vector	depthCheck_;

	//================================
	//	A*アルゴリズム
	//================================
	public const	int	NODE_COST = 0;
	/// <summary>
	/// An A* node is an array of NODE_END (8) ints. Cost and heuristic cost sit at 0 and 1, the
	/// node position at 2 and 3, the predecessor position at 4 and 5, and the FIX and QUEUE entries
	/// at 6 and 7. In A*, a node's usual priority is cost plus heuristic, here the values at
	/// indices 0 and 1.
	/// </summary>
	public const	int	NODE_HCOST = 1;
	public const	int	NODE_X = 2;
	public const	int	NODE_Y = 3;
	public const	int	NODE_FROM_X = 4;
	public const	int	NODE_FROM_Y = 5;
	public const	int	NODE_FIX = 6;
	public const	int	NODE_QUEUE = 7;
	public const	int	NODE_END = 8;

	//================================
	//	チップ設置エフェクトパラメータ
	//================================
	public const	int	EFFECT_ID = 0;
	/// <summary>
	/// An effect record of EFFECT_END (5) ints holds id, x, y, SEB and frame in that order.
	/// </summary>
	public const	int	EFFECT_X = 1;
	public const	int	EFFECT_Y = 2;
	public const	int	EFFECT_SEB = 3;
	public const	int	EFFECT_FRAME = 4;
	public const	int	EFFECT_END = 5;

	//==========================
	//	パーティクルエフェクト
	//==========================
	public const	int	EFF_TYPE_DESTRUCT = 0;			// 0:建設面に広がる煙
	public const	int	EFF_TYPE_SET_CHIP = 1;			// 1:チップ設置足下エフェクト
	public const	int	EFF_TYPE_ADD_POINT = 2;			// 2:ポイント加算
	public const	int	EFF_TYPE_ADD_MONOEY = 3;		// 3:マネー加算
	public const	int	EFF_TYPE_ADD_HARVEST_MONEY = 4;	// 4:収穫物加算

	//==========================
	//	四大時間区分
	//==========================
	public const	int	TIME_ZONE_EARLY_MORNING = 0;
	/// <summary>
	/// Four time-zone ids, 0 to 3, with no _END value.
	/// </summary>
	public const	int	TIME_ZONE_DAY_TIME = 1;
	public const	int	TIME_ZONE_EVENING = 2;
	public const	int	TIME_ZONE_NIGHT = 3;

	//-------------------
	public const	int	POPUP_CHAR = 0;
	/// <summary>
	/// A popup record of POPUP_END (4) ints holds char, x, frame and step in that order.
	/// </summary>
	public const	int	POPUP_X = 1;
	public const	int	POPUP_FRAME = 2;
	public const	int	POPUP_STEP = 3;
	public const	int	POPUP_END = 4;

	//-------------------
	public const	int	BALLOON_OOKEGA = 0;
	/// <summary>
	/// Balloon ids run 0 to 37 with no gaps.
	/// </summary>
	public const	int	BALLOON_TIRYOUTYUU = 1;
	public const	int	BALLOON_IE_GA_NAI = 2;
	public const	int	BALLOON_IKU_TOKORO_NAI = 3;
	public const	int	BALLOON_HUSOKU = 4;
	public const	int	BALLOON_AKI = 5;
	public const	int	BALLOON_IDOU_MOTO = 6;
	public const	int	BALLOON_RAKUSYOU = 7;
	public const	int	BALLOON_YAYA_KANTAN = 8;
	public const	int	BALLOON_OSORERUNA = 9;
	public const	int	BALLOON_IKERUYO = 10;
	public const	int	BALLOON_MUZUKASII = 11;
	public const	int	BALLOON_GANBATTE = 12;
	public const	int	BALLOON_KASHIKOSA = 13;
	public const	int	BALLOON_NAKAYOSHI = 14;
	public const	int	BALLOON_DEKIMASHITA = 15;
	public const	int	BALLOON_KENKYUUJO_GA_NAI = 16;
	public const	int	BALLOON_IRASSYAI = 17;
	public const	int	BALLOON_START = 18;
	public const	int	BALLOON_SAISYONO_NAKAMA = 19;
	public const	int	BALLOON_SYUPPATU = 20;
	public const	int	BALLOON_DOUZO = 21;
	public const	int	BALLOON_ARIGATOU = 22;
	public const	int	BALLOON_TOUTYAKU = 23;
	public const	int	BALLOON_ONAKA_SUITA = 24;
	public const	int	BALLOON_KANSEI = 25;
	public const	int	BALLOON_KAIHUKU = 26;
	public const	int	BALLOON_SYUURI_KANRYOU = 27;
	public const	int	BALLOON_SYUURI_TYU = 28;
	public const	int	BALLOON_KAITIKUSUMU = 29;
	public const	int	BALLOON_BOKUJOU_NAI = 30;
	public const	int	BALLOON_KOUJI_MATI = 31;
	public const	int	BALLOON_KEIKENTI = 32;
	public const	int	BALLOON_MISEGA_TOOI = 33;
	public const	int	BALLOON_MANINKA = 34;
	public const	int	BALLOON_MEIBUTU = 35;
	public const	int	BALLOON_YADO_GA_TOOI = 36;
	public const	int	BALLOON_SYUUKAKU_DEKINAI = 37;
	/// <summary>
	/// One past BALLOON_SYUUKAKU_DEKINAI (37), so 38 is the count of balloon ids 0 to 37.
	/// </summary>
	public const	int	BALLOON_ID_MAX = 38;

	/** 1日無料プレイ処理- */
	//	１日無料プレイ処理
	private long playBonusTmpTime_;
	/// <summary>
	/// Both play-bonus fields are private longs that start at 0.
	/// </summary>
	private long playBonusTmpSec_;
	/** -1日無料プレイ処理 */

	//----------------------
	//	広告表示のときに広告条件を指定する
	public const	int	CALL_MODE_ADMOB = 0;
	/// <summary>
	/// Three call modes, 0 to 2.
	/// </summary>
	public const	int	CALL_MODE_MENU = 1;
	public const	int	CALL_MODE_MASTER = 2;

	//----------------------
	//	ランキング
	public const	int	RANK_TOP_SCORE = 0;
	/// <summary>
	/// RANK_ ids run 0 to 2; RANK_END 3 counts them.
	/// </summary>
	public const	int	RANK_MY_RANK = 1;
	public const	int	RANK_MAX = 2;
	public const	int	RANK_END = 3;
}	//	class AppData

}
