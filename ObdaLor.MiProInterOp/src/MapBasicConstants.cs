/*
 * Holds named numbers in one class of public constants and nothing else: no method in it reads or
 * combines them, so each value only takes effect where a caller passes it or compares against it.
 * The int members fall into groups by name prefix, and most groups are short runs of query codes
 * counting from 1, next to small sets of option values that often start at 0. Several groups end
 * with a MAX_DEFINES alias bound to their last code rather than to a literal. Two double
 * conversion factors sit near the top, and a block of string file-type names closes the class.
 */
namespace ObdaLor.MiProInterOp
{
    /// <summary>
    /// Every member is a compile-time const. C# copies const values into each calling assembly when
    /// that assembly is built. If a value here changes, callers keep the old number until they are
    /// rebuilt. Many numbers are reused from one group to another, so a code only has meaning
    /// together with the query it is passed to.
    /// </summary>
    public class MapBasicConstants
    {
		/// <summary>
		/// Truth values are ints, not bool. Compare with MB_TRUE or MB_FALSE instead of casting.
		/// </summary>
		public const int 	MB_TRUE								=  1 ;
		/// <summary>
		/// 0 is also the default of an int field, so a flag that was never set reads as MB_FALSE. A
		/// value such as 2 equals neither constant: x == MB_TRUE is false for it while x !=
		/// MB_FALSE is true, so the two tests give different answers and one form should be used
		/// throughout.
		/// </summary>
		public const int 	MB_FALSE							=  0 ;
		/// <summary>
		/// This is pi/180, rounded. For example, 180 * DEG_2_RAD = 3.1415926536 and 90 * DEG_2_RAD
		/// is about 1.5707963.
		/// </summary>
		public const double DEG_2_RAD							=  0.01745329252 ;
		/// <summary>
		/// This is 180/pi, rounded. For example, 1 radian * RAD_2_DEG is about 57.3 degrees.
		/// Because both factors are rounded, a degree value converted to radians and back can
		/// differ in the last digits.
		/// </summary>
		public const double RAD_2_DEG							=  57.29577951 ;
		/// <summary>
		/// 24 * 60 * 60 = 86400.
		/// </summary>
		public const int 	SECONDS_PER_DAY							=  86400 ;
		
		//
		//	Color constants:
		//

		public const int 	BLACK								=  0 ;
		/// <summary>
		/// Colours are packed as red * 65536 + green * 256 + blue, so each channel is 0-255. White
		/// is 255*65536 + 255*256 + 255 = 16777215 (0xFFFFFF), and black is 0. An int field that
		/// was never set therefore reads as BLACK.
		/// </summary>
		public const int 	WHITE								=  16777215 ;
		/// <summary>
		/// 255 * 65536 = 16711680 (0xFF0000), red in the high byte.
		/// </summary>
		public const int 	RED								=  16711680 ;
		/// <summary>
		/// 255 * 256 = 65280 (0x00FF00).
		/// </summary>
		public const int 	GREEN								=  65280 ;
		/// <summary>
		/// Blue sits in the low byte, so a packed colour splits as c &amp; 255 for blue, (c
		/// &gt;&gt; 8) &amp; 255 for green and (c &gt;&gt; 16) &amp; 255 for red; MAGENTA 16711935
		/// gives red 255, green 0 and blue 255.
		/// </summary>
		public const int 	BLUE								=  255 ;
		/// <summary>
		/// GREEN + BLUE = 65280 + 255 = 65535.
		/// </summary>
		public const int 	CYAN								=  65535 ;
		/// <summary>
		/// RED + BLUE = 16711680 + 255 = 16711935.
		/// </summary>
		public const int 	MAGENTA								=  16711935 ;
		/// <summary>
		/// RED + GREEN = 16711680 + 65280 = 16776960.
		/// </summary>
		public const int 	YELLOW								=  16776960 ;

		//
		//	Maximum string length, to avoid too long strings
		//

		public const int 	MAX_STRING_LENGTH						=  32767 ;

		//
		//	Define values for "Info" function with Handle Numeric parameters
		//

		public const int 	BTNPAD_INFO_FLOATING						=  1 ;
		/// <summary>
		/// The button-pad codes run 1-6 with no gap and have no MAX_DEFINES alias, so a loop
		/// bounded by BTNPAD_INFO_FLOATING and BTNPAD_INFO_WINID visits every code, and a seventh
		/// code would need any such bound moved by hand.
		/// </summary>
		public const int 	BTNPAD_INFO_WIDTH						=  2 ;
		public const int 	BTNPAD_INFO_NBTNS						=  3 ;

		/// <summary>
		/// X and Y sit at 4 and 5 here, after the width and button count, while CMD_INFO_X and
		/// CMD_INFO_Y are 1 and 2; code copied between the two groups must change the numbers, not
		/// just the prefix.
		/// </summary>
		public const int 	BTNPAD_INFO_X							=  4 ;

		public const int 	BTNPAD_INFO_Y							=  5 ;

		/// <summary>
		/// WINID is 6 here, while the window query code WIN_INFO_WINDOWID is 13, so names that look
		/// alike across groups do not share a number.
		/// </summary>
		public const int 	BTNPAD_INFO_WINID						=  6 ;
		

		/// <summary>
		/// The column query codes run 1-7 without a gap. COL_INFO_TYPE is 3 and COL_TYPE_INTEGER is
		/// also 3; they belong to different sets, so equality between them carries no meaning.
		/// </summary>
		public const int 	COL_INFO_NAME							=  1 ;
		public const int 	COL_INFO_NUM							=  2 ;
		public const int 	COL_INFO_TYPE							=  3 ;
		public const int 	COL_INFO_WIDTH							=  4 ;
		public const int 	COL_INFO_DECPLACES						=  5 ;
		/// <summary>
		/// INDEXED and EDITABLE (6, 7) close the column codes, and nothing in this group stands for
		/// a count or a bound.
		/// </summary>
		public const int 	COL_INFO_INDEXED						=  6 ;
		public const int 	COL_INFO_EDITABLE						=  7 ;

		/// <summary>
		/// Column types run 1-8 and then jump to 37-39 (TIME, DATETIME, LONG). A range check of
		/// 1..8 rejects those three.
		/// </summary>
		public const int 	COL_TYPE_CHAR							=  1 ;
		public const int 	COL_TYPE_DECIMAL						=  2 ;
		public const int 	COL_TYPE_INTEGER						=  3 ;
		public const int 	COL_TYPE_SMALLINT						=  4 ;
		public const int 	COL_TYPE_DATE							=  5 ;
		public const int 	COL_TYPE_LOGICAL						=  6 ;
		public const int 	COL_TYPE_GRAPHIC						=  7 ;
		public const int 	COL_TYPE_FLOAT							=  8 ;
		/// <summary>
		/// An array indexed directly by column type needs 40 slots (0-39) to reach LONG, and 29 of
		/// them (0 and 9-36) hold no type.
		/// </summary>
		public const int 	COL_TYPE_TIME							=  37 ;
		public const int 	COL_TYPE_DATETIME						=  38 ;
		/// <summary>
		/// LONG at 39 is the highest column type, and 39 is also the value of FOLDER_MYPICS and
		/// LAYER_INFO_LAYER_ALPHA, which shows how little a bare 39 says on its own.
		/// </summary>
		public const int 	COL_TYPE_LONG							=  39 ;

		/// <summary>
		/// In the first command-info run the X and Y names sit at 1 and 2 and X2 and Y2 at 5 and 6,
		/// with SHIFT and CTRL at 3 and 4 between them; a loop over 1..8 covers this run exactly.
		/// </summary>
		public const int 	CMD_INFO_X							=  1 ;

		public const int 	CMD_INFO_Y							=  2 ;

		public const int 	CMD_INFO_SHIFT							=  3 ;
		
		public const int 	CMD_INFO_CTRL							=  4 ;

		public const int 	CMD_INFO_X2							=  5 ;

		public const int 	CMD_INFO_Y2							=  6 ;

		public const int 	CMD_INFO_TOOLBTN						=  7 ;

		/// <summary>
		/// MENUITEM at 8 ends the first run, and the next CMD_INFO names start again at 1.
		/// MENUITEM_INFO_* further down is a separate group that also starts at 1.
		/// </summary>
		public const int 	CMD_INFO_MENUITEM						=  8 ;

		/// <summary>
		/// From here on, several CMD_INFO codes reuse 1, 2 and 3, which CMD_INFO_X, CMD_INFO_Y and
		/// CMD_INFO_SHIFT already hold. A switch on a CMD_INFO value must cover only one of these
		/// groups, or C# reports duplicate case labels.
		/// </summary>
		public const int 	CMD_INFO_WIN							=  1 ;		
		

		/// <summary>
		/// SELTYPE, ROWID and INTERRUPT take 1, 2 and 3 again, so at this point CMD_INFO_X,
		/// CMD_INFO_WIN and CMD_INFO_SELTYPE all hold 1.
		/// </summary>
		public const int 	CMD_INFO_SELTYPE						=  1 ;

		public const int 	CMD_INFO_ROWID							=  2 ;
		

		public const int 	CMD_INFO_INTERRUPT						=  3 ;		
		

		/// <summary>
		/// STATUS is 1 as well. The constant expression CMD_INFO_STATUS == CMD_INFO_X evaluates to
		/// true, and a method that receives only the int cannot learn which name the caller wrote.
		/// </summary>
		public const int 	CMD_INFO_STATUS							=  1 ;

		/// <summary>
		/// 1000 is well apart from the CMD_INFO codes 1-21.
		/// </summary>
		public const int 	CMD_INFO_MSG							=  1000 ;		
		

		/// <summary>
		/// DLG_OK and DLG_DBL on the next line are both 1, so the two names are interchangeable at
		/// run time and no comparison can tell them apart.
		/// </summary>
		public const int 	CMD_INFO_DLG_OK							=  1 ;

		public const int 	CMD_INFO_DLG_DBL						=  1 ;		
		

		/// <summary>
		/// FIND_RC and FIND_ROWID take 3 and 4, the numbers of CMD_INFO_SHIFT and CMD_INFO_CTRL,
		/// and this pair has no names at 1 or 2.
		/// </summary>
		public const int 	CMD_INFO_FIND_RC						=  3 ;

		public const int 	CMD_INFO_FIND_ROWID						=  4 ;

		/// <summary>
		/// XCMD, CUSTOM_OBJ, TASK_SWITCH and EDIT_TABLE repeat 1 once more. Counting every CMD_INFO
		/// name equal to 1 gives eleven: X, WIN, SELTYPE, STATUS, DLG_OK, DLG_DBL, XCMD,
		/// CUSTOM_OBJ, TASK_SWITCH, EDIT_TABLE and EDIT_ASK.
		/// </summary>
		public const int 	CMD_INFO_XCMD							=  1 ;

		public const int 	CMD_INFO_CUSTOM_OBJ						=  1 ;
		

		public const int 	CMD_INFO_TASK_SWITCH					=  1 ;		
		

		public const int 	CMD_INFO_EDIT_TABLE						=  1 ;

		/// <summary>
		/// EDIT_STATUS is 2, the same number as CMD_INFO_Y and CMD_INFO_ROWID.
		/// </summary>
		public const int 	CMD_INFO_EDIT_STATUS						=  2 ;

		/// <summary>
		/// EDIT_ASK, EDIT_SAVE and EDIT_DISCARD (1..3) overlap EDIT_TABLE and EDIT_STATUS (1..2).
		/// Keep these values apart from the query codes they sit beside.
		/// </summary>
		public const int 	CMD_INFO_EDIT_ASK						=  1 ;

		public const int 	CMD_INFO_EDIT_SAVE						=  2 ;

		/// <summary>
		/// DISCARD at 3 is the highest of ASK, SAVE and DISCARD, and a value outside 1..3 matches
		/// none of the three.
		/// </summary>
		public const int 	CMD_INFO_EDIT_DISCARD						=  3 ;

		/// <summary>
		/// The HL codes run 17-21 without a gap. No CMD_INFO name uses 9-16, so this run and the
		/// first run (1-8) never overlap.
		/// </summary>
		public const int 	CMD_INFO_HL_WINDOW_ID						=  17 ;

		public const int 	CMD_INFO_HL_TABLE_NAME						=  18 ;

		public const int 	CMD_INFO_HL_ROWID						=  19 ;

		public const int 	CMD_INFO_HL_LAYER_ID						=  20 ;

		/// <summary>
		/// FILE_NAME at 21 is the highest CMD_INFO code below CMD_INFO_MSG.
		/// </summary>
		public const int 	CMD_INFO_HL_FILE_NAME						=  21 ;

		/// <summary>
		/// OUT is 0 and INTO is 1.
		/// </summary>
		public const int 	SWITCHING_OUT_OF_MAPINFO					=  0 ;		

		/// <summary>
		/// INTO is 1 and OUT is 0, the same numbers as MB_TRUE and MB_FALSE, so an int from one
		/// pair compares equal to the matching member of the other.
		/// </summary>
		public const int 	SWITCHING_INTO_MAPINFO						=  1 ;		

		/// <summary>
		/// DATE_WIN_SESSION and DATE_WIN_CURPROG are 1 and 2; 0 is not among them, so an int field
		/// that was never set matches neither.
		/// </summary>
		public const int 	DATE_WIN_SESSION						=  1 ;		

		public const int 	DATE_WIN_CURPROG						=  2 ;		
		

		/// <summary>
		/// FILE_ATTR_MODE is 1 and MODE_OUTPUT is also 1, but the first is a query code and the
		/// second a mode value; an int holding 1 does not say which it is.
		/// </summary>
		public const int 	FILE_ATTR_MODE							=  1 ;

		public const int 	FILE_ATTR_FILESIZE						=  2 ;

		
		/// <summary>
		/// INPUT is 0, so an unset int mode reads as input. The other modes run up to BINARY at 4.
		/// </summary>
		public const int 	MODE_INPUT							=  0 ;		

		public const int 	MODE_OUTPUT							=  1 ;		

		public const int 	MODE_APPEND							=  2 ;		

		public const int 	MODE_RANDOM							=  3 ;		

		/// <summary>
		/// BINARY at 4 ends the run 0-4, so a mode value below 0 or above 4 matches no name in this
		/// set.
		/// </summary>
		public const int 	MODE_BINARY							=  4 ;		
		

		/// <summary>
		/// The negative folder codes are kept below zero so they never collide with the positive
		/// ones. The positive values (5, 26, 28, 35, 39, 46) are the same numbers as
		/// Environment.SpecialFolder.Personal, ApplicationData, LocalApplicationData,
		/// CommonApplicationData, MyPictures and CommonDocuments. Casting a negative code to that
		/// enum gives no defined member.
		/// </summary>
		public const int 	FOLDER_MI_APPDATA						=  -1 ;
		public const int 	FOLDER_MI_LOCAL_APPDATA					=  -2 ;
		public const int 	FOLDER_MI_PREFERENCE						=  -3 ;
		public const int 	FOLDER_MI_COMMON_APPDATA					= -4 ;
		public const int 	FOLDER_APPDATA							=  26 ;
		public const int 	FOLDER_LOCAL_APPDATA					=  28 ;
		public const int 	FOLDER_COMMON_APPDATA					=  35 ;
		public const int 	FOLDER_COMMON_DOCS						=  46 ;
		/// <summary>
		/// MYDOCS (5) is the smallest positive folder code but is declared after 46, so declaration
		/// order is not numeric order in this group.
		/// </summary>
		public const int 	FOLDER_MYDOCS							=  5 ;
		public const int 	FOLDER_MYPICS							=  39 ;
		
		
		public const int 	INCL_CROSSINGS							=  1 ;	
		

		/// <summary>
		/// INCL_CROSSINGS is binary 001 and INCL_COMMON binary 110, so the two share no bit (1
		/// &amp; 6 = 0). From INCL_ALL each part can be masked out with &amp;: 7 &amp; 1 = 1 and 7
		/// &amp; 6 = 6, while INCL_COMMON alone gives 6 &amp; 1 = 0.
		/// </summary>
		public const int 	INCL_COMMON							=  6 ;	

		/// <summary>
		/// 7 equals INCL_CROSSINGS | INCL_COMMON (1 | 6). Keep it that way if either of the two
		/// changes.
		/// </summary>
		public const int 	INCL_ALL							=  7 ;	
		

		/// <summary>
		/// Label query codes run 1-21 without a gap and have no MAX_DEFINES alias. The EDIT names
		/// fill the middle, and SELECT, DRAWN and ORIENTATION follow at 19-21.
		/// </summary>
		public const int 	LABEL_INFO_OBJECT						=  1 ;

		public const int 	LABEL_INFO_POSITION						=  2 ;

		public const int 	LABEL_INFO_ANCHORX						=  3 ;

		public const int 	LABEL_INFO_ANCHORY						=  4 ;

		public const int 	LABEL_INFO_OFFSET						=  5 ;

		public const int 	LABEL_INFO_ROWID						=  6 ;

		public const int 	LABEL_INFO_TABLE						=  7 ;

		/// <summary>
		/// LABEL_INFO_EDIT is 8 and the EDIT_VISIBILITY to EDIT_TEXTLINE names continue through 18,
		/// so the edit names form one run of eleven codes.
		/// </summary>
		public const int 	LABEL_INFO_EDIT							=  8 ;

		public const int 	LABEL_INFO_EDIT_VISIBILITY					=  9 ;

		public const int 	LABEL_INFO_EDIT_ANCHOR						=  10 ;

		public const int 	LABEL_INFO_EDIT_OFFSET						=  11 ;

		public const int 	LABEL_INFO_EDIT_FONT						=  12 ;

		public const int 	LABEL_INFO_EDIT_PEN						=  13 ;

		public const int 	LABEL_INFO_EDIT_TEXT						=  14 ;

		public const int 	LABEL_INFO_EDIT_TEXTARROW					=  15 ;

		public const int 	LABEL_INFO_EDIT_ANGLE						=  16 ;

		public const int 	LABEL_INFO_EDIT_POSITION					=  17 ;

		public const int 	LABEL_INFO_EDIT_TEXTLINE					=  18 ;

		public const int 	LABEL_INFO_SELECT						=  19 ;

		public const int 	LABEL_INFO_DRAWN						=  20 ;

		/// <summary>
		/// ORIENTATION is 21 here, while LAYER_INFO_LBL_ORIENTATION is 38 and
		/// LBL_OVR_INFO_ORIENTATION is 15; the same word carries three numbers in three groups.
		/// </summary>
		public const int 	LABEL_INFO_ORIENTATION						=  21 ;

		/// <summary>
		/// Layer query codes run 1-64 without a gap, then 74, then 78-85. LAYER_INFO_TYPE is a code
		/// (24), while LAYER_INFO_TYPE_NORMAL to LAYER_INFO_TYPE_GRIDLINE further down are a
		/// separate 0-7 set; the shared prefix does not join them.
		/// </summary>
		public const int 	LAYER_INFO_NAME							=  1 ;

		public const int 	LAYER_INFO_EDITABLE						=  2 ;

		public const int 	LAYER_INFO_SELECTABLE						=  3 ;

		public const int 	LAYER_INFO_ZOOM_LAYERED						=  4 ;

		public const int 	LAYER_INFO_ZOOM_MIN						=  5 ;

		public const int 	LAYER_INFO_ZOOM_MAX						=  6 ;

		public const int 	LAYER_INFO_COSMETIC						=  7 ;

		public const int 	LAYER_INFO_PATH							=  8 ;

		public const int 	LAYER_INFO_DISPLAY						=  9 ;

		/// <summary>
		/// OVR_LINE, OVR_PEN, OVR_BRUSH, OVR_SYMBOL and OVR_FONT take 10-14, the same numbers as
		/// STYLE_OVR_INFO_LINE through STYLE_OVR_INFO_FONT, so those five codes line up between the
		/// two groups.
		/// </summary>
		public const int 	LAYER_INFO_OVR_LINE						=  10 ;

		public const int 	LAYER_INFO_OVR_PEN						=  11 ;

		public const int 	LAYER_INFO_OVR_BRUSH						=  12 ;

		public const int 	LAYER_INFO_OVR_SYMBOL						=  13 ;

		public const int 	LAYER_INFO_OVR_FONT						=  14 ;
		

		/// <summary>
		/// The LBL names are spread out: 15-20, then 25-33, then 38, 54-60, 62, 63, 79 and 85. A
		/// range test on 15..33 also catches ARROWS, NODES, CENTROIDS and TYPE at 21-24.
		/// </summary>
		public const int 	LAYER_INFO_LBL_EXPR						=  15 ;

		public const int 	LAYER_INFO_LBL_LT						=  16 ;

		public const int 	LAYER_INFO_LBL_CURFONT						=  17 ;

		public const int 	LAYER_INFO_LBL_FONT						=  18 ;

		public const int 	LAYER_INFO_LBL_PARALLEL						=  19 ;

		public const int 	LAYER_INFO_LBL_POS						=  20 ;

		public const int 	LAYER_INFO_ARROWS						=  21 ;

		public const int 	LAYER_INFO_NODES						=  22 ;

		public const int 	LAYER_INFO_CENTROIDS						=  23 ;

		public const int 	LAYER_INFO_TYPE							=  24 ;

		public const int 	LAYER_INFO_LBL_VISIBILITY					=  25 ;

		public const int 	LAYER_INFO_LBL_ZOOM_MIN						=  26 ;

		public const int 	LAYER_INFO_LBL_ZOOM_MAX						=  27 ;

		public const int 	LAYER_INFO_LBL_AUTODISPLAY					=  28 ;

		public const int 	LAYER_INFO_LBL_OVERLAP						=  29 ;

		public const int 	LAYER_INFO_LBL_DUPLICATES					=  30 ;

		public const int 	LAYER_INFO_LBL_OFFSET						=  31 ;

		/// <summary>
		/// LAYER_INFO_LBL_MAX is 32 and is an ordinary code like its neighbours; unlike
		/// LAYER_INFO_MAX_DEFINES it is not the top of the group.
		/// </summary>
		public const int 	LAYER_INFO_LBL_MAX						=  32 ;

		public const int 	LAYER_INFO_LBL_PARTIALSEGS					=  33 ;

		/// <summary>
		/// HOTLINK_EXPR, HOTLINK_MODE and HOTLINK_RELATIVE (34-36) are HOTLINK_INFO_EXPR, MODE and
		/// RELATIVE (1-3) plus 33. The offset stops there: HOTLINK_INFO_ENABLED is 4, and 4 + 33 =
		/// 37 is HOTLINK_COUNT.
		/// </summary>
		public const int 	LAYER_INFO_HOTLINK_EXPR						=  34 ;

		public const int 	LAYER_INFO_HOTLINK_MODE						=  35 ;

		public const int 	LAYER_INFO_HOTLINK_RELATIVE					=  36 ;

		public const int 	LAYER_INFO_HOTLINK_COUNT					=  37 ;

		public const int 	LAYER_INFO_LBL_ORIENTATION					=  38 ;

		/// <summary>
		/// Alpha codes appear three times in this group: LAYER_ALPHA 39 (with LAYER_TRANSLUCENCY
		/// 40), LABEL_ALPHA 41 and, much later, RASTER_ALPHA 82.
		/// </summary>
		public const int 	LAYER_INFO_LAYER_ALPHA						=  39 ;

		public const int 	LAYER_INFO_LAYER_TRANSLUCENCY					=  40 ;

		public const int 	LAYER_INFO_LABEL_ALPHA						=  41 ;

		public const int 	LAYER_INFO_LAYERLIST_ID						=  42 ;

		public const int 	LAYER_INFO_PARENT_GROUP_ID					=  43 ;

		public const int 	LAYER_INFO_OVR_STYLE_COUNT					=  44 ;

		public const int 	LAYER_INFO_OVR_LBL_COUNT					=  45 ;

		public const int 	LAYER_INFO_OVR_STYLE_CURRENT					=  46 ;

		public const int 	LAYER_INFO_OVR_LBL_CURRENT					=  47 ;

		public const int 	LAYER_INFO_OVR_LINE_COUNT					=  48 ;

		public const int 	LAYER_INFO_OVR_PEN_COUNT					=  49 ;

		public const int 	LAYER_INFO_OVR_BRUSH_COUNT					=  50 ;

		public const int 	LAYER_INFO_OVR_SYMBOL_COUNT					=  51 ;

		public const int 	LAYER_INFO_OVR_FONT_COUNT					=  52 ;

		/// <summary>
		/// TILE_SERVER_LEVEL at 53 sits between the override counts (44-52) and the label placement
		/// codes that begin at 54.
		/// </summary>
		public const int 	LAYER_INFO_TILE_SERVER_LEVEL					=  53 ;

		public const int 	LAYER_INFO_LBL_AUTO_POSITION					=  54 ;

		public const int 	LAYER_INFO_LBL_AUTO_SIZES					=  55 ;

		public const int 	LAYER_INFO_LBL_SUPPRESS_IF_NO_FIT				=  56 ;

		public const int 	LAYER_INFO_LBL_AUTO_SIZE_STEP					=  57 ;

		public const int 	LAYER_INFO_LBL_CURVED_BEST_POSITION				=  58 ;

		public const int 	LAYER_INFO_LBL_CURVED_FALLBACK					=  59 ;

		public const int 	LAYER_INFO_LBL_USE_ABBREVIATION					=  60 ;

		public const int 	LAYER_INFO_ABBREVIATION_EXPR					=  61 ;

		public const int 	LAYER_INFO_LBL_AUTO_CALLOUT					=  62 ;

		public const int 	LAYER_INFO_LBL_ORDER						=  63 ;

		public const int 	LAYER_INFO_FRIENDLY_NAME					=  64 ;

		/// <summary>
		/// LABEL_POS_RETRY jumps from 64 to 74. An array indexed by layer code needs
		/// LAYER_INFO_MAX_DEFINES + 1 = 86 slots for 73 names, and 13 of them stay empty: slot 0,
		/// 65-73 and 75-77.
		/// </summary>
		public const int 	LAYER_INFO_LABEL_POS_RETRY					=  74 ;

		/// <summary>
		/// ALIAS at 78 follows the second gap, 75-77, and from here the codes run to 85 without a
		/// break.
		/// </summary>
		public const int 	LAYER_INFO_ALIAS						=  78 ;

		public const int 	LAYER_INFO_LBL_LINE_PEN						=  79 ;

		/// <summary>
		/// The raster codes 80-83 use the names CONTRAST, BRIGHTNESS, ALPHA and GREYSCALE, which
		/// RASTER_TAB_INFO holds as 9, 8, 13 and 10, so neither the order nor the offset matches
		/// between the two groups.
		/// </summary>
		public const int 	LAYER_INFO_RASTER_CONTRAST					=  80 ;

		public const int 	LAYER_INFO_RASTER_BRIGHTNESS					=  81 ;

		public const int 	LAYER_INFO_RASTER_ALPHA						=  82 ;

		public const int 	LAYER_INFO_RASTER_GREYSCALE					=  83 ;

		public const int 	LAYER_INFO_LABEL_EXPR_TABLE					=  84 ;

		public const int 	LAYER_INFO_LBL_CURVED_PERCENT_OVER				=  85 ;
		
		/// <summary>
		/// The MAX_DEFINES names hold the highest code in their group, not the number of codes.
		/// Here that is 85, while the group skips 65-73 and 75-77. When a code is appended after
		/// the current last one, this alias must be pointed at it, or loops bounded by it will stop
		/// short.
		/// </summary>
		public const int	LAYER_INFO_MAX_DEFINES						= LAYER_INFO_LBL_CURVED_PERCENT_OVER ;

		

		/// <summary>
		/// The layer-list codes run 1-4 without a gap, so here the MAX_DEFINES alias equals both
		/// the highest code and the number of codes.
		/// </summary>
		public const int 	LAYERLIST_INFO_TYPE						=  1 ;

		public const int 	LAYERLIST_INFO_NAME						=  2 ;

		public const int 	LAYERLIST_INFO_LAYER_ID						=  3 ;

		public const int 	LAYERLIST_INFO_GROUPLAYER_ID					=  4 ;
		

		/// <summary>
		/// The alias is bound to LAYERLIST_INFO_GROUPLAYER_ID and not to the literal 4, so
		/// renumbering that code moves the bound with it, while appending a fifth code does not.
		/// </summary>
		public const int 	LAYERLIST_INFO_MAX_DEFINES					= LAYERLIST_INFO_GROUPLAYER_ID ;	
		

		/// <summary>
		/// The layer-list item type counts from 0 (LAYER 0, GROUP 1). LC_SEL_INFO_TYPE_* below
		/// gives layer 1 and group layer 2, so these values cannot be passed across from one set to
		/// the other.
		/// </summary>
		public const int 	LAYERLIST_INFO_TYPE_LAYER					=  0 ;		

		public const int 	LAYERLIST_INFO_TYPE_GROUP					=  1 ;		

		/// <summary>
		/// Theme query codes 1-4 are contiguous, so THEME_INFO_MAX_DEFINES (4) is both the top code
		/// and the count. The same holds for the theme item and theme expression groups below, with
		/// 2 each.
		/// </summary>
		public const int 	THEME_INFO_TYPE							=  1 ;

		public const int 	THEME_INFO_ITEM_COUNT						=  2 ;

		public const int 	THEME_INFO_TABLE_ALIAS						=  3 ;

		public const int 	THEME_INFO_EXPRESSIONS_COUNT					=  4 ;

		public const int 	THEME_INFO_MAX_DEFINES						= THEME_INFO_EXPRESSIONS_COUNT ;
		
		

		public const int 	THEME_ITEM_INFO_VISIBLE						=  1 ;

		public const int 	THEME_ITEM_INFO_LABEL						=  2 ;

		public const int 	THEME_ITEM_INFO_MAX_DEFINES					= THEME_ITEM_INFO_LABEL ;	
		

		/// <summary>
		/// THEME_EXPRESSION_INFO_TYPE is 2 while THEME_INFO_TYPE is 1; both names end in TYPE but
		/// belong to different groups.
		/// </summary>
		public const int 	THEME_EXPRESSION_INFO_STRING					=  1 ;

		public const int 	THEME_EXPRESSION_INFO_TYPE					=  2 ;
		

		public const int 	THEME_EXPRESSION_INFO_MAX_DEFINES				= THEME_EXPRESSION_INFO_TYPE ;	
		

		/// <summary>
		/// RANGES is 0, so an unset theme type reads as a range theme. Types run 0-6.
		/// </summary>
		public const int 	THEME_TYPE_RANGES						=  0 ;		

		/// <summary>
		/// Theme types are contiguous over 0-6. THEME_TYPE_GRID is 6, but LAYER_INFO_TYPE_GRID is 4
		/// and IMAGE_TYPE_GRID is 1, so a grid value from one set does not compare equal to the
		/// grid name of another.
		/// </summary>
		public const int 	THEME_TYPE_BARS							=  1 ;		

		public const int 	THEME_TYPE_PIES							=  2 ;		

		public const int 	THEME_TYPE_GRADUATED						=  3 ;		

		public const int 	THEME_TYPE_DOTDENSITY						=  4 ;		

		public const int 	THEME_TYPE_UNIQUE						=  5 ;		

		public const int 	THEME_TYPE_GRID							=  6 ;		
		

		/// <summary>
		/// Range-theme codes run 1-10. ITEMS_COUNT through OTHERS_SYMBOL (1-7) have the same
		/// numbers as INDIVTHEME_INFO 1-7, name for name; BASE_LINE, BASE_BRUSH and BASE_SYMBOL
		/// (8-10) have no INDIVTHEME counterpart.
		/// </summary>
		public const int 	RANGETHEME_INFO_ITEMS_COUNT					=  1 ;

		public const int 	RANGETHEME_INFO_VARY_STYLE					=  2 ;

		public const int 	RANGETHEME_INFO_REPLACE_STYLE					=  3 ;

		/// <summary>
		/// OTHERS has LINE and PEN as separate codes (4, 5), but the BASE names at 8-10 are LINE,
		/// BRUSH and SYMBOL only, with no BASE_PEN.
		/// </summary>
		public const int 	RANGETHEME_INFO_OTHERS_LINE					=  4 ;

		public const int 	RANGETHEME_INFO_OTHERS_PEN					=  5 ;

		public const int 	RANGETHEME_INFO_OTHERS_BRUSH					=  6 ;

		public const int 	RANGETHEME_INFO_OTHERS_SYMBOL					=  7 ;

		public const int 	RANGETHEME_INFO_BASE_LINE					=  8 ;

		public const int 	RANGETHEME_INFO_BASE_BRUSH					=  9 ;

		public const int 	RANGETHEME_INFO_BASE_SYMBOL					=  10 ;
		

		/// <summary>
		/// Bound to BASE_SYMBOL, so it reads 10.
		/// </summary>
		public const int 	RANGETHEME_INFO_MAX_DEFINES					= RANGETHEME_INFO_BASE_SYMBOL ;	
		

		/// <summary>
		/// VARY_BY values count from 0, unlike the range-theme codes above, which count from 1. ALL
		/// is 0, so an unset int reads as ALL, and INDIVTHEME_INFO_VARY_BY_* uses the same three
		/// numbers.
		/// </summary>
		public const int 	RANGETHEME_INFO_VARY_BY_ALL					=  0 ;		

		public const int 	RANGETHEME_INFO_VARY_BY_COLOR					=  1 ;		

		public const int 	RANGETHEME_INFO_VARY_BY_SIZE					=  2 ;		
		

		/// <summary>
		/// Range-theme item codes run 1-6. INDIVTHEME_ITEM_INFO uses 1-4 for the same four names,
		/// LINE, PEN, BRUSH and SYMBOL, but puts VALUE at 5, where this group has FROM.
		/// </summary>
		public const int 	RANGETHEME_ITEM_INFO_LINE					=  1 ;

		public const int 	RANGETHEME_ITEM_INFO_PEN					=  2 ;

		public const int 	RANGETHEME_ITEM_INFO_BRUSH					=  3 ;

		public const int 	RANGETHEME_ITEM_INFO_SYMBOL					=  4 ;

		public const int 	RANGETHEME_ITEM_INFO_FROM					=  5 ;

		public const int 	RANGETHEME_ITEM_INFO_TO						=  6 ;
		

		/// <summary>
		/// Bound to TO, so it reads 6.
		/// </summary>
		public const int 	RANGETHEME_ITEM_INFO_MAX_DEFINES					= RANGETHEME_ITEM_INFO_TO ;	
		

		public const int 	INDIVTHEME_INFO_ITEMS_COUNT					=  1 ;

		public const int 	INDIVTHEME_INFO_VARY_STYLE					=  2 ;

		public const int 	INDIVTHEME_INFO_REPLACE_STYLE					=  3 ;

		public const int 	INDIVTHEME_INFO_OTHERS_LINE					=  4 ;

		public const int 	INDIVTHEME_INFO_OTHERS_PEN					=  5 ;

		public const int 	INDIVTHEME_INFO_OTHERS_BRUSH					=  6 ;

		public const int 	INDIVTHEME_INFO_OTHERS_SYMBOL					=  7 ;
		

		/// <summary>
		/// Bound to OTHERS_SYMBOL, so it reads 7, three below the range-theme bound of 10.
		/// </summary>
		public const int 	INDIVTHEME_INFO_MAX_DEFINES					= INDIVTHEME_INFO_OTHERS_SYMBOL ;	
		

		public const int 	INDIVTHEME_INFO_VARY_BY_ALL					=  0 ;		

		public const int 	INDIVTHEME_INFO_VARY_BY_COLOR					=  1 ;		

		public const int 	INDIVTHEME_INFO_VARY_BY_SIZE					=  2 ;		
		

		public const int 	INDIVTHEME_ITEM_INFO_LINE					=  1 ;

		public const int 	INDIVTHEME_ITEM_INFO_PEN					=  2 ;

		public const int 	INDIVTHEME_ITEM_INFO_BRUSH					=  3 ;

		public const int 	INDIVTHEME_ITEM_INFO_SYMBOL					=  4 ;

		/// <summary>
		/// VALUE at 5 ends the individual-theme items, one code fewer than the range items, which
		/// have FROM and TO at 5 and 6.
		/// </summary>
		public const int 	INDIVTHEME_ITEM_INFO_VALUE					=  5 ;
		

		public const int 	INDIVTHEME_ITEM_INFO_MAX_DEFINES					= INDIVTHEME_ITEM_INFO_VALUE ;	
		

		/// <summary>
		/// The dot-density group has four codes, 1-4, and its alias is bound to COLOR, the last of
		/// them.
		/// </summary>
		public const int 	DOTDENSITYTHEME_INFO_CONCE					=  1 ;

		public const int 	DOTDENSITYTHEME_INFO_SQUARE					=  2 ;

		public const int 	DOTDENSITYTHEME_INFO_SIZE					=  3 ;

		public const int 	DOTDENSITYTHEME_INFO_COLOR					=  4 ;
		

		public const int 	DOTDENSITYTHEME_INFO_MAX_DEFINES				= DOTDENSITYTHEME_INFO_COLOR ;	
		

		/// <summary>
		/// GRADUATION is 5 in this group, while BARCHARTTHEME_INFO_GRADUATION and
		/// PIECHARTTHEME_INFO_GRADUATION are both 1.
		/// </summary>
		public const int 	GRADUATEDTHEME_INFO_SYMBOL					=  1 ;

		public const int 	GRADUATEDTHEME_INFO_VALUE					=  2 ;

		public const int 	GRADUATEDTHEME_INFO_SHOW_NEG					=  3 ;

		public const int 	GRADUATEDTHEME_INFO_SHOW_NEG_SY					=  4 ;

		public const int 	GRADUATEDTHEME_INFO_GRADUATION					=  5 ;
		

		public const int 	GRADUATEDTHEME_INFO_MAX_DEFINES				= GRADUATEDTHEME_INFO_GRADUATION ;	
		

		/// <summary>
		/// Graduated-theme graduation counts from 1 (ROOT 1, CONST 2, LOG 3). The bar and pie chart
		/// sets below count from 0 (ROOT 0, CONST 1, LOG 2). Mixing them moves every choice along
		/// by one.
		/// </summary>
		public const int 	GRADUATEDTHEME_INFO_GRAD_ROOT					=  1 ;		

		public const int 	GRADUATEDTHEME_INFO_GRAD_CONST					=  2 ;		

		public const int 	GRADUATEDTHEME_INFO_GRAD_LOG					=  3 ;		
		

		/// <summary>
		/// Bar-chart codes run 1-12. GRADUATION, ORIENTATION and PEN take 1-3 here as in the
		/// pie-chart group; from 4 up the two groups give the same number to different names, for
		/// example 4 is CHART_TYPE here and PIECHARTTHEME_GRADUATED there.
		/// </summary>
		public const int 	BARCHARTTHEME_INFO_GRADUATION					=  1 ;

		public const int 	BARCHARTTHEME_INFO_ORIENTATION					=  2 ;

		public const int 	BARCHARTTHEME_INFO_PEN						=  3 ;

		public const int 	BARCHARTTHEME_INFO_CHART_TYPE					=  4 ;

		public const int 	BARCHARTTHEME_INFO_GRAD_STACKS					=  5 ;

		public const int 	BARCHARTTHEME_INFO_INDEP_SCALES					=  6 ;

		/// <summary>
		/// HEIGHT, HEIGHT_UNIT and HEIGHT_VALUE are 7-9, and WIDTH and WIDTH_UNIT are 10-11; there
		/// is no WIDTH_VALUE, so BRUSH follows at 12.
		/// </summary>
		public const int 	BARCHARTTHEME_INFO_HEIGHT					=  7 ;

		public const int 	BARCHARTTHEME_INFO_HEIGHT_UNIT					=  8 ;

		public const int 	BARCHARTTHEME_INFO_HEIGHT_VALUE					=  9 ;

		public const int 	BARCHARTTHEME_INFO_WIDTH					=  10 ;

		public const int 	BARCHARTTHEME_INFO_WIDTH_UNIT					=  11 ;

		public const int 	BARCHARTTHEME_INFO_BRUSH					=  12 ;
		

		/// <summary>
		/// Bound to BRUSH, so it reads 12.
		/// </summary>
		public const int 	BARCHARTTHEME_INFO_MAX_DEFINES					= BARCHARTTHEME_INFO_BRUSH ;	
		

		/// <summary>
		/// Here ROOT is 0, one below GRADUATEDTHEME_INFO_GRAD_ROOT.
		/// </summary>
		public const int 	BARCHARTTHEME_INFO_GRAD_ROOT					=  0 ;		

		public const int 	BARCHARTTHEME_INFO_GRAD_CONST					=  1 ;		

		public const int 	BARCHARTTHEME_INFO_GRAD_LOG					=  2 ;		

		
		/// <summary>
		/// The same layout as the label positions: CC 0, top row 1-3, CL 4, CR 5, bottom row 6-8.
		/// There is no AUTO value.
		/// </summary>
		public const int 	BARCHARTTHEME_INFO_ORI_CC					=  0 ;		

		public const int 	BARCHARTTHEME_INFO_ORI_TL					=  1 ;		

		public const int 	BARCHARTTHEME_INFO_ORI_TC					=  2 ;		

		public const int 	BARCHARTTHEME_INFO_ORI_TR					=  3 ;		

		public const int 	BARCHARTTHEME_INFO_ORI_CL					=  4 ;		

		public const int 	BARCHARTTHEME_INFO_ORI_CR					=  5 ;		

		public const int 	BARCHARTTHEME_INFO_ORI_BL					=  6 ;		

		public const int 	BARCHARTTHEME_INFO_ORI_BC					=  7 ;		

		public const int 	BARCHARTTHEME_INFO_ORI_BR					=  8 ;		

		

		/// <summary>
		/// STA is 0 and MUL is 1. These are values rather than codes, and 0 is also what an int
		/// that was never set holds.
		/// </summary>
		public const int 	BARCHARTTHEME_INFO_CHART_STA					=  0 ;		

		public const int 	BARCHARTTHEME_INFO_CHART_MUL					=  1 ;		
		

		/// <summary>
		/// The item group has one code, so its alias below is 1 and a loop from 1 to the alias runs
		/// once.
		/// </summary>
		public const int 	BARCHARTTHEME_ITEM_INFO_BRUSH					=  1 ;

		public const int 	BARCHARTTHEME_ITEM_INFO_MAX_DEFINES				= BARCHARTTHEME_ITEM_INFO_BRUSH ;	
		
		
		/// <summary>
		/// Pie-chart codes run 1-10. Only the first three names contain INFO; from 4 on the names
		/// go straight from PIECHARTTHEME_ to the item, so a search for PIECHARTTHEME_INFO_ misses
		/// GRADUATED through CLOCKWISE.
		/// </summary>
		public const int 	PIECHARTTHEME_INFO_GRADUATION					=  1 ;

		public const int 	PIECHARTTHEME_INFO_ORIENTATION					=  2 ;

		public const int 	PIECHARTTHEME_INFO_PEN						=  3 ;

		public const int 	PIECHARTTHEME_GRADUATED						=  4 ;

		public const int 	PIECHARTTHEME_HALF_PIE						=  5 ;

		/// <summary>
		/// DIAMETER, DIAMETER_UNIT and DIAMETER_VALUE (6-8) follow the pattern of the bar chart's
		/// HEIGHT, HEIGHT_UNIT and HEIGHT_VALUE (7-9), one number lower.
		/// </summary>
		public const int 	PIECHARTTHEME_DIAMETER						=  6 ;

		public const int 	PIECHARTTHEME_DIAMETER_UNIT					=  7 ;

		public const int 	PIECHARTTHEME_DIAMETER_VALUE					=  8 ;

		public const int 	PIECHARTTHEME_START_ANGLE					=  9 ;

		public const int 	PIECHARTTHEME_CLOCKWISE						=  10 ;
		

		/// <summary>
		/// Bound to CLOCKWISE, so it reads 10.
		/// </summary>
		public const int 	PIECHARTTHEME_INFO_MAX_DEFINES					= PIECHARTTHEME_CLOCKWISE ;	
		

		/// <summary>
		/// The pie graduation values equal the bar-chart ones name for name (ROOT 0, CONST 1, LOG
		/// 2), and both sit one below the GRADUATEDTHEME_INFO_GRAD_* values.
		/// </summary>
		public const int 	PIECHARTTHEME_INFO_GRAD_ROOT					=  0 ;		

		public const int 	PIECHARTTHEME_INFO_GRAD_CONST					=  1 ;		

		public const int 	PIECHARTTHEME_INFO_GRAD_LOG					=  2 ;		

		
		/// <summary>
		/// The numbers match BARCHARTTHEME_INFO_ORI_*, position for position.
		/// </summary>
		public const int 	PIECHARTTHEME_INFO_ORI_CC					=  0 ;		

		public const int 	PIECHARTTHEME_INFO_ORI_TL					=  1 ;		

		public const int 	PIECHARTTHEME_INFO_ORI_TC					=  2 ;		

		public const int 	PIECHARTTHEME_INFO_ORI_TR					=  3 ;		

		public const int 	PIECHARTTHEME_INFO_ORI_CL					=  4 ;		

		public const int 	PIECHARTTHEME_INFO_ORI_CR					=  5 ;		

		public const int 	PIECHARTTHEME_INFO_ORI_BL					=  6 ;		

		public const int 	PIECHARTTHEME_INFO_ORI_BC					=  7 ;		

		public const int 	PIECHARTTHEME_INFO_ORI_BR					=  8 ;		
		

		public const int 	PIECHARTTHEME_ITEM_INFO_BRUSH					=  1 ;

		/// <summary>
		/// The pie item group also has a single code, so this alias is 1.
		/// </summary>
		public const int 	PIECHARTTHEME_ITEM_INFO_MAX_DEFINES				= PIECHARTTHEME_ITEM_INFO_BRUSH ;	
		

		/// <summary>
		/// Group-layer codes run 1-7 without a gap. LAYERLIST_ID is 2 here but
		/// LAYER_INFO_LAYERLIST_ID is 42, and PARENT_GROUP_ID is 7 here but 43 in the layer group.
		/// </summary>
		public const int 	GROUPLAYER_INFO_NAME						=  1 ;

		public const int 	GROUPLAYER_INFO_LAYERLIST_ID					=  2 ;

		public const int 	GROUPLAYER_INFO_DISPLAY						=  3 ;

		public const int 	GROUPLAYER_INFO_LAYERS						=  4 ;

		public const int 	GROUPLAYER_INFO_ALL_LAYERS					=  5 ;

		public const int 	GROUPLAYER_INFO_TOPLEVEL_LAYERS					=  6 ;

		public const int 	GROUPLAYER_INFO_PARENT_GROUP_ID					=  7 ;
		

		public const int 	GROUPLAYER_INFO_MAX_DEFINES					= GROUPLAYER_INFO_PARENT_GROUP_ID ;	
		

		/// <summary>
		/// Style-override codes run 1-19 without a gap. NAME, VISIBILITY, ZOOM_MIN and ZOOM_MAX
		/// take 1-4 in both override groups, so these four numbers are the same under
		/// STYLE_OVR_INFO and LBL_OVR_INFO.
		/// </summary>
		public const int 	STYLE_OVR_INFO_NAME						=  1 ;

		public const int 	STYLE_OVR_INFO_VISIBILITY					=  2 ;

		public const int 	STYLE_OVR_INFO_ZOOM_MIN						=  3 ;

		public const int 	STYLE_OVR_INFO_ZOOM_MAX						=  4 ;

		public const int 	STYLE_OVR_INFO_ARROWS						=  5 ;

		public const int 	STYLE_OVR_INFO_NODES						=  6 ;

		public const int 	STYLE_OVR_INFO_CENTROIDS					=  7 ;

		/// <summary>
		/// ALPHA and TRANSLUCENCY are 8 and 9 here; LAYER_INFO_LAYER_ALPHA and
		/// LAYER_INFO_LAYER_TRANSLUCENCY are 39 and 40, 31 higher.
		/// </summary>
		public const int 	STYLE_OVR_INFO_ALPHA						=  8 ;

		public const int 	STYLE_OVR_INFO_TRANSLUCENCY					=  9 ;

		public const int 	STYLE_OVR_INFO_LINE						=  10 ;

		public const int 	STYLE_OVR_INFO_PEN						=  11 ;

		public const int 	STYLE_OVR_INFO_BRUSH						=  12 ;

		public const int 	STYLE_OVR_INFO_SYMBOL						=  13 ;

		public const int 	STYLE_OVR_INFO_FONT						=  14 ;

		/// <summary>
		/// SYMBOL_COUNT comes first among the counts, even though SYMBOL (13) comes after LINE, PEN
		/// and BRUSH among the codes 10-14.
		/// </summary>
		public const int 	STYLE_OVR_INFO_SYMBOL_COUNT					=  15 ;

		public const int 	STYLE_OVR_INFO_LINE_COUNT					=  16 ;

		public const int 	STYLE_OVR_INFO_PEN_COUNT					=  17 ;

		public const int 	STYLE_OVR_INFO_BRUSH_COUNT					=  18 ;

		public const int 	STYLE_OVR_INFO_FONT_COUNT					=  19 ;
		

		/// <summary>
		/// Bound to FONT_COUNT, so it reads 19, and a code appended after FONT_COUNT leaves it at
		/// 19 until it is pointed at the new code.
		/// </summary>
		public const int 	STYLE_OVR_INFO_MAX_DEFINES					= STYLE_OVR_INFO_FONT_COUNT ;	

		/// <summary>
		/// Both override groups use the same three values (0 off, 1 on, 2 off by zoom), so the two
		/// sets can be swapped for each other.
		/// </summary>
		public const int 	STYLE_OVR_INFO_VIS_OFF						=  0 ;		

		public const int 	STYLE_OVR_INFO_VIS_ON						=  1 ;		

		public const int 	STYLE_OVR_INFO_VIS_OFF_ZOOM					=  2 ;		
		

		/// <summary>
		/// Label-override codes 1-29 are the plain settings and 30-54 the _EDITED names. For every
		/// setting from EXPR (5) to AUTO_CALLOUT (29), the _EDITED code is that number plus 25:
		/// EXPR 5 gives 30, POS 9 gives 34, AUTO_CALLOUT 29 gives 54. NAME, VISIBILITY and the two
		/// zoom codes (1-4) have no _EDITED form.
		/// </summary>
		public const int 	LBL_OVR_INFO_NAME						=  1 ;

		public const int 	LBL_OVR_INFO_VISIBILITY						=  2 ;

		public const int 	LBL_OVR_INFO_ZOOM_MIN						=  3 ;

		public const int 	LBL_OVR_INFO_ZOOM_MAX						=  4 ;

		public const int 	LBL_OVR_INFO_EXPR						=  5 ;

		public const int 	LBL_OVR_INFO_LT							=  6 ;

		public const int 	LBL_OVR_INFO_FONT						=  7 ;

		public const int 	LBL_OVR_INFO_PARALLEL						=  8 ;

		public const int 	LBL_OVR_INFO_POS						=  9 ;

		public const int 	LBL_OVR_INFO_OVERLAP						=  10 ;

		public const int 	LBL_OVR_INFO_DUPLICATES						=  11 ;

		public const int 	LBL_OVR_INFO_OFFSET						=  12 ;

		/// <summary>
		/// LBL_OVR_INFO_MAX is 13, an ordinary code in the run; the bound of this group is
		/// LBL_OVR_INFO_MAX_DEFINES.
		/// </summary>
		public const int 	LBL_OVR_INFO_MAX						=  13 ;

		public const int 	LBL_OVR_INFO_PARTIALSEGS					=  14 ;

		public const int 	LBL_OVR_INFO_ORIENTATION						=  15 ;

		public const int 	LBL_OVR_INFO_ALPHA						=  16 ;

		public const int 	LBL_OVR_INFO_AUTODISPLAY					=  17 ;

		public const int 	LBL_OVR_INFO_POS_RETRY						=  18 ;

		public const int 	LBL_OVR_INFO_LINE_PEN						=  19 ;

		/// <summary>
		/// The plain codes do not follow the layer group's order: LINE_PEN and PERCENT_OVER are 19
		/// and 20 here, while the layer group has LAYER_INFO_LBL_LINE_PEN at 79 and
		/// LAYER_INFO_LBL_CURVED_PERCENT_OVER at 85.
		/// </summary>
		public const int 	LBL_OVR_INFO_PERCENT_OVER					=  20 ;

		public const int 	LBL_OVR_INFO_AUTO_POSITION					=  21 ;

		public const int 	LBL_OVR_INFO_AUTO_SIZES						=  22 ;

		public const int 	LBL_OVR_INFO_SUPPRESS_IF_NO_FIT					=  23 ;

		public const int 	LBL_OVR_INFO_AUTO_SIZE_STEP					=  24 ;

		public const int 	LBL_OVR_INFO_CURVED_BEST_POSITION				=  25 ;

		public const int 	LBL_OVR_INFO_CURVED_FALLBACK					=  26 ;

		public const int 	LBL_OVR_INFO_USE_ABBREVIATION					=  27 ;

		public const int 	LBL_OVR_INFO_ABBREVIATION_EXPR					=  28 ;

		public const int 	LBL_OVR_INFO_AUTO_CALLOUT					=  29 ;

		public const int 	LBL_OVR_INFO_EXPR_EDITED					=  30 ;

		public const int 	LBL_OVR_INFO_LT_EDITED						=  31 ;

		public const int 	LBL_OVR_INFO_FONT_EDITED					=  32 ;

		public const int 	LBL_OVR_INFO_PARALLEL_EDITED					=  33 ;

		public const int 	LBL_OVR_INFO_POS_EDITED						=  34 ;

		public const int 	LBL_OVR_INFO_OVERLAP_EDITED					=  35 ;

		public const int 	LBL_OVR_INFO_DUPLICATES_EDITED					=  36 ;

		public const int 	LBL_OVR_INFO_OFFSET_EDITED					=  37 ;

		public const int 	LBL_OVR_INFO_MAX_EDITED						=  38 ;

		public const int 	LBL_OVR_INFO_PARTIALSEGS_EDITED					=  39 ;

		public const int 	LBL_OVR_INFO_ORIENTATION_EDITED					=  40 ;

		public const int 	LBL_OVR_INFO_ALPHA_EDITED					=  41 ;

		public const int 	LBL_OVR_INFO_AUTODISPLAY_EDITED					=  42 ;

		public const int 	LBL_OVR_INFO_POS_RETRY_EDITED					=  43 ;

		public const int 	LBL_OVR_INFO_LINE_PEN_EDITED					=  44 ;

		public const int 	LBL_OVR_INFO_PERCENT_OVER_EDITED				=  45 ;

		public const int 	LBL_OVR_INFO_AUTO_POSITION_EDITED				=  46 ;

		public const int 	LBL_OVR_INFO_AUTO_SIZES_EDITED					=  47 ;

		/// <summary>
		/// The name is shorter than SUPPRESS_IF_NO_FIT, but the plus-25 rule still holds: 23 + 25 =
		/// 48.
		/// </summary>
		public const int 	LBL_OVR_INFO_SUPPR_IFNOFIT_EDITED				=  48 ;

		public const int 	LBL_OVR_INFO_AUTO_SIZESTEP_EDITED				=  49 ;

		public const int 	LBL_OVR_INFO_CURV_BEST_POS_EDITED				=  50 ;

		public const int 	LBL_OVR_INFO_CURV_FALLBACK_EDITED				=  51 ;

		public const int 	LBL_OVR_INFO_USE_ABBREV_EDITED					=  52 ;

		/// <summary>
		/// 53 is ABBREVIATION_EXPR (28) plus 25.
		/// </summary>
		public const int 	LBL_OVR_INFO_ABBREV_EXPR_EDITED				=  53 ;

		public const int 	LBL_OVR_INFO_AUTO_CALLOUT_EDITED				=  54 ;
		

		/// <summary>
		/// This is 54, the last "_EDITED" code. It only stays right as long as new label-override
		/// codes are added above it.
		/// </summary>
		public const int  	LBL_OVR_INFO_MAX_DEFINES					= LBL_OVR_INFO_AUTO_CALLOUT_EDITED;
		

		/// <summary>
		/// These equal STYLE_OVR_INFO_VIS_OFF, _ON and _OFF_ZOOM, 0-2.
		/// </summary>
		public const int 	LBL_OVR_INFO_VIS_OFF						=  0 ;		

		public const int 	LBL_OVR_INFO_VIS_ON						=  1 ;		

		public const int 	LBL_OVR_INFO_VIS_OFF_ZOOM					=  2 ;		
		

		/// <summary>
		/// LC_INFO has a single code, SEL_COUNT at 1; the per-item codes are the LC_SEL_INFO group
		/// that follows.
		/// </summary>
		public const int 	LC_INFO_SEL_COUNT						=  1 ;
		

		/// <summary>
		/// LC_SEL codes run 1-5 without a gap, and the alias below reads 5.
		/// </summary>
		public const int 	LC_SEL_INFO_NAME						=  1 ;

		public const int 	LC_SEL_INFO_TYPE						=  2 ;

		public const int 	LC_SEL_INFO_MAPWIN_ID						=  3 ;

		public const int 	LC_SEL_INFO_LAYER_ID						=  4 ;

		public const int 	LC_SEL_INFO_OVR_ID						=  5 ;
		

		public const int 	LC_SEL_INFO_MAX_DEFINES					= LC_SEL_INFO_OVR_ID ;	
		

		/// <summary>
		/// MAP is 0 here, which moves LAYER and GROUPLAYER one above LAYERLIST_INFO_TYPE_LAYER and
		/// LAYERLIST_INFO_TYPE_GROUP.
		/// </summary>
		public const int 	LC_SEL_INFO_TYPE_MAP						=  0 ;		

		public const int 	LC_SEL_INFO_TYPE_LAYER						=  1 ;		

		/// <summary>
		/// GROUPLAYER is 2 here and LAYERLIST_INFO_TYPE_GROUP is 1. STYLE_OVR (3) and LABEL_OVR (4)
		/// have no layer-list counterpart.
		/// </summary>
		public const int 	LC_SEL_INFO_TYPE_GROUPLAYER					=  2 ;				

		public const int 	LC_SEL_INFO_TYPE_STYLE_OVR					=  3 ;				

		public const int 	LC_SEL_INFO_TYPE_LABEL_OVR					=  4 ;		
		

		/// <summary>
		/// Label orientation values run 0-2 with HORIZONTAL at 0, so an unset int reads as
		/// horizontal.
		/// </summary>
		public const int 	LAYER_INFO_LABEL_ORIENT_HORIZONTAL				=  0 ;		

		public const int 	LAYER_INFO_LABEL_ORIENT_PARALLEL				=  1 ;		

		public const int 	LAYER_INFO_LABEL_ORIENT_CURVED					=  2 ;		
		

		/// <summary>
		/// Display values run 0-3 with OFF at 0, whereas the label visibility values further down
		/// put OFF at 1.
		/// </summary>
		public const int 	LAYER_INFO_DISPLAY_OFF						=  0 ;		

		public const int 	LAYER_INFO_DISPLAY_GRAPHIC					=  1 ;		

		public const int 	LAYER_INFO_DISPLAY_GLOBAL					=  2 ;		

		public const int 	LAYER_INFO_DISPLAY_VALUE					=  3 ;		
		

		/// <summary>
		/// NONE is 0, SIMPLE 1 and ARROW 2, so an unset int reads as NONE.
		/// </summary>
		public const int 	LAYER_INFO_LBL_LT_NONE						=  0 ;		

		public const int 	LAYER_INFO_LBL_LT_SIMPLE					=  1 ;		

		public const int 	LAYER_INFO_LBL_LT_ARROW						=  2 ;		
		

		/// <summary>
		/// AUTO is the only negative position. The other positions fill a 3x3 grid: centre 0, top
		/// row TL/TC/TR 1-3, middle CL 4 and CR 5, bottom row BL/BC/BR 6-8. A range check of 0..8
		/// rejects AUTO.
		/// </summary>
		public const int 	LAYER_INFO_LBL_POS_AUTO						=  -1 ;		

		public const int 	LAYER_INFO_LBL_POS_CC						=  0 ;		

		public const int 	LAYER_INFO_LBL_POS_TL						=  1 ;		

		public const int 	LAYER_INFO_LBL_POS_TC						=  2 ;		

		public const int 	LAYER_INFO_LBL_POS_TR						=  3 ;		

		public const int 	LAYER_INFO_LBL_POS_CL						=  4 ;		

		public const int 	LAYER_INFO_LBL_POS_CR						=  5 ;		

		public const int 	LAYER_INFO_LBL_POS_BL						=  6 ;		

		public const int 	LAYER_INFO_LBL_POS_BC						=  7 ;		

		public const int 	LAYER_INFO_LBL_POS_BR						=  8 ;		
		

		/// <summary>
		/// Layer types run 0-7 without a gap, NORMAL at 0. WMS is 5 here while TAB_TYPE_WMS is 6
		/// and IMAGE_TYPE_WMS is 2, and TILESERVER is 6 here but TAB_TYPE_TILESERVER is 9.
		/// </summary>
		public const int 	LAYER_INFO_TYPE_NORMAL						=  0 ;		

		public const int 	LAYER_INFO_TYPE_COSMETIC					=  1 ;		

		public const int 	LAYER_INFO_TYPE_IMAGE						=  2 ;		

		public const int 	LAYER_INFO_TYPE_THEMATIC					=  3 ;		

		public const int 	LAYER_INFO_TYPE_GRID						=  4 ;

		public const int 	LAYER_INFO_TYPE_WMS					=  5 ;

		public const int 	LAYER_INFO_TYPE_TILESERVER				=  6 ;

		/// <summary>
		/// GRIDLINE at 7 is the highest layer type, and this set has no alias for it.
		/// </summary>
		public const int 	LAYER_INFO_TYPE_GRIDLINE				=  7 ;
		

		/// <summary>
		/// Layer label visibility starts at 1 (OFF). The override visibility sets
		/// (STYLE_OVR_INFO_VIS_*, LBL_OVR_INFO_VIS_*) start OFF at 0. A value from one set must not
		/// be passed where the other is expected: 1 means OFF here but ON for overrides.
		/// </summary>
		public const int 	LAYER_INFO_LBL_VIS_OFF						=  1 ;		

		public const int 	LAYER_INFO_LBL_VIS_ZOOM						=  2 ;		

		public const int 	LAYER_INFO_LBL_VIS_ON						=  3 ;		
		

		/// <summary>
		/// HOTLINK_INFO has its own run 1-4; ENABLED (4) has no name in the layer group's hotlink
		/// codes 34-37.
		/// </summary>
		public const int 	HOTLINK_INFO_EXPR						=  1 ;

		public const int 	HOTLINK_INFO_MODE						=  2 ;

		public const int 	HOTLINK_INFO_RELATIVE						=  3 ;

		public const int 	HOTLINK_INFO_ENABLED						=  4 ;
		

		/// <summary>
		/// Hotlink modes run 0-2 with LABEL at 0, so an unset int reads as LABEL.
		/// </summary>
		public const int 	HOTLINK_MODE_LABEL						=  0 ;		

		public const int 	HOTLINK_MODE_OBJ						=  1 ;		

		public const int 	HOTLINK_MODE_BOTH						=  2 ;		

		

		/// <summary>
		/// Legend codes run 1-8 without a gap. ORIENTATION (2) and STYLE_SAMPLE_SIZE (4) share
		/// their name stems with the ORIENTATION_* and STYLE_SAMPLE_SIZE_* value sets below.
		/// </summary>
		public const int 	LEGEND_INFO_MAP_ID						=  1 ;

		public const int 	LEGEND_INFO_ORIENTATION						=  2 ;

		public const int 	LEGEND_INFO_NUM_FRAMES						=  3 ;

		public const int 	LEGEND_INFO_STYLE_SAMPLE_SIZE					=  4 ;

		public const int 	LEGEND_INFO_LINE_SAMPLE_WIDTH					=  5 ;

		public const int 	LEGEND_INFO_REGION_SAMPLE_WIDTH				=  6 ;

		public const int 	LEGEND_INFO_REGION_SAMPLE_HEIGHT				=  7 ;

		public const int 	LEGEND_INFO_NUM_TEXTFRAMES					=  8 ;

		

		/// <summary>
		/// Orientation values start at 1; 0 is not among them, so an int that was never set matches
		/// none.
		/// </summary>
		public const int 	ORIENTATION_PORTRAIT						=  1 ;		

		public const int 	ORIENTATION_LANDSCAPE						=  2 ;		

		public const int 	ORIENTATION_CUSTOM						=  3 ;		
		

		/// <summary>
		/// SMALL is 0 and LARGE 1, so an unset int reads as SMALL.
		/// </summary>
		public const int 	STYLE_SAMPLE_SIZE_SMALL						=  0 ;		

		public const int 	STYLE_SAMPLE_SIZE_LARGE						=  1 ;		
		

		/// <summary>
		/// Frame codes run 1-27 with no gap. LINE_SAMPLE_WIDTH, REGION_SAMPLE_WIDTH and
		/// REGION_SAMPLE_HEIGHT are 19-21 here and 5-7 in LEGEND_INFO, 14 lower.
		/// </summary>
		public const int 	FRAME_INFO_TYPE							=  1 ;

		public const int 	FRAME_INFO_MAP_LAYER_ID						=  2 ;

		public const int 	FRAME_INFO_REFRESHABLE						=  3 ;

		public const int 	FRAME_INFO_POS_X						=  4 ;

		public const int 	FRAME_INFO_POS_Y						=  5 ;

		public const int 	FRAME_INFO_WIDTH						=  6 ;

		public const int 	FRAME_INFO_HEIGHT						=  7 ;

		public const int 	FRAME_INFO_TITLE						=  8 ;

		public const int 	FRAME_INFO_TITLE_FONT						=  9 ;

		public const int 	FRAME_INFO_SUBTITLE						=  10 ;

		public const int 	FRAME_INFO_SUBTITLE_FONT					=  11 ;

		public const int 	FRAME_INFO_BORDER_PEN						=  12 ;

		public const int 	FRAME_INFO_NUM_STYLES						=  13 ;

		public const int 	FRAME_INFO_VISIBLE						=  14 ;

		public const int 	FRAME_INFO_COLUMN						=  15 ;

		public const int 	FRAME_INFO_LABEL						=  16 ;

		public const int 	FRAME_INFO_COLUMNS						=  17 ;

		public const int 	FRAME_INFO_NUM_VISIBLE_ROWS					=  18 ;

		public const int 	FRAME_INFO_LINE_SAMPLE_WIDTH					=  19 ;

		public const int 	FRAME_INFO_REGION_SAMPLE_WIDTH				=  20 ;

		public const int 	FRAME_INFO_REGION_SAMPLE_HEIGHT				=  21 ;

		public const int 	FRAME_INFO_AUTO_FONT_SIZE					=  22 ;

		public const int 	FRAME_INFO_SHOW_COUNTS						=  23 ;

		public const int 	FRAME_INFO_DISPLAY_TYPE						=  24 ;

		public const int 	FRAME_INFO_BAR_THICKNESS					=  25 ;

		public const int 	FRAME_INFO_BAR_LENGTH						=  26 ;

		/// <summary>
		/// BAR_IS_HORIZONTAL at 27 is the last frame code, and the group has no MAX_DEFINES alias.
		/// </summary>
		public const int 	FRAME_INFO_BAR_IS_HORIZONTAL					=  27 ;
		

		/// <summary>
		/// NONE is 0, so an unset frame type reads as none.
		/// </summary>
		public const int 	FRAME_TYPE_NONE							=  0 ;		

		public const int 	FRAME_TYPE_STYLE						=  1 ;		

		public const int 	FRAME_TYPE_THEME						=  2 ;		

		/// <summary>
		/// RASTER at 3 is the highest frame type.
		/// </summary>
		public const int 	FRAME_TYPE_RASTER						=  3 ;		

		

		/// <summary>
		/// MUNICIPALITY2 and COUNTRY_SUBDIVISION2 (4, 6) follow their plain forms directly, so each
		/// pair is adjacent.
		/// </summary>
		public const int 	GEOCODE_STREET_NAME						=  1 ;

		public const int 	GEOCODE_STREET_NUMBER						=  2 ;

		public const int 	GEOCODE_MUNICIPALITY						=  3 ;

		public const int 	GEOCODE_MUNICIPALITY2						=  4 ;

		public const int 	GEOCODE_COUNTRY_SUBDIVISION					=  5 ;

		public const int 	GEOCODE_COUNTRY_SUBDIVISION2					=  6 ;

		public const int 	GEOCODE_POSTAL_CODE						=  7 ;

		/// <summary>
		/// Geocode codes skip 8, so DICTIONARY is 9.
		/// </summary>
		public const int 	GEOCODE_DICTIONARY						=  9 ;

		public const int 	GEOCODE_BATCH_SIZE						=  10 ;

		public const int 	GEOCODE_FALLBACK_GEOGRAPHIC					=  11 ;

		public const int 	GEOCODE_FALLBACK_POSTAL						=  12 ;

		public const int 	GEOCODE_OFFSET_CENTER						=  13 ;

		public const int 	GEOCODE_OFFSET_CENTER_UNITS					=  14 ;

		public const int 	GEOCODE_OFFSET_END						=  15 ;

		public const int 	GEOCODE_OFFSET_END_UNITS					=  16 ;

		public const int 	GEOCODE_MIXED_CASE						=  17 ;

		public const int 	GEOCODE_RESULT_MARK_MULTIPLE					=  18 ;

		public const int 	GEOCODE_COUNT_GEOCODED						=  19 ;

		public const int 	GEOCODE_COUNT_NOTGEOCODED					=  20 ;

		public const int 	GEOCODE_UNABLE_TO_CONVERT_DATA				=  21 ;

		/// <summary>
		/// MAX_BATCH_SIZE at 22 ends the run, separate from BATCH_SIZE at 10; in the isogram group
		/// the same pair is 12 and 16.
		/// </summary>
		public const int 	GEOCODE_MAX_BATCH_SIZE						=  22 ;

		

		/// <summary>
		/// 100 is far above the geocode query range 1-22.
		/// </summary>
		public const int 	GEOCODE_PASSTHROUGH						=  100 ;		
		

		/// <summary>
		/// Dictionary values run 1-5 and have no 0.
		/// </summary>
		public const int 	DICTIONARY_ALL							=  1 ;		

		public const int 	DICTIONARY_ADDRESS_ONLY						=  2 ;		

		public const int 	DICTIONARY_USER_ONLY						=  3 ;		

		public const int 	DICTIONARY_PREFER_ADDRESS					=  4 ;		

		public const int 	DICTIONARY_PREFER_USER						=  5 ;		
		

		/// <summary>
		/// Isogram codes run 1-21 without a gap. The distance and time limits sit next to their
		/// units: MAX_DISTANCE 18 with MAX_DISTANCE_UNITS 19, and MAX_TIME 20 with MAX_TIME_UNITS
		/// 21.
		/// </summary>
		public const int 	ISOGRAM_BANDING							=  1 ;

		public const int 	ISOGRAM_MAJOR_ROADS_ONLY					=  2 ;

		public const int 	ISOGRAM_RETURN_HOLES						=  3 ;

		public const int 	ISOGRAM_MAJOR_POLYGON_ONLY					=  4 ;

		public const int 	ISOGRAM_MAX_OFFROAD_DIST					=  5 ;

		public const int 	ISOGRAM_MAX_OFFROAD_DIST_UNITS					=  6 ;

		public const int 	ISOGRAM_SIMPLIFICATION_FACTOR					=  7 ;

		/// <summary>
		/// DEFAULT_AMBIENT_SPEED (8) is followed by two unit codes, AMBIENT_SPEED_DIST_UNIT 9 and
		/// AMBIENT_SPEED_TIME_UNIT 10.
		/// </summary>
		public const int 	ISOGRAM_DEFAULT_AMBIENT_SPEED					=  8 ;

		public const int 	ISOGRAM_AMBIENT_SPEED_DIST_UNIT				=  9 ;

		public const int 	ISOGRAM_AMBIENT_SPEED_TIME_UNIT				=  10 ;

		public const int 	ISOGRAM_PROPAGATION_FACTOR					=  11 ;

		public const int 	ISOGRAM_BATCH_SIZE						=  12 ;

		public const int 	ISOGRAM_POINTS_ONLY						=  13 ;

		public const int 	ISOGRAM_RECORDS_INSERTED					=  14 ;

		public const int 	ISOGRAM_RECORDS_NOTINSERTED					=  15 ;

		public const int 	ISOGRAM_MAX_BATCH_SIZE						=  16 ;

		public const int 	ISOGRAM_MAX_BANDS						=  17 ;

		public const int 	ISOGRAM_MAX_DISTANCE						=  18 ;

		public const int 	ISOGRAM_MAX_DISTANCE_UNITS					=  19 ;

		public const int 	ISOGRAM_MAX_TIME						=  20 ;

		public const int 	ISOGRAM_MAX_TIME_UNITS						=  21 ;
		

		/// <summary>
		/// Legend style codes run 1-5. COUNT at 5 is itself a code, not the number of codes.
		/// </summary>
		public const int 	LEGEND_STYLE_INFO_TEXT						=  1 ;

		public const int 	LEGEND_STYLE_INFO_FONT						=  2 ;

		public const int 	LEGEND_STYLE_INFO_OBJ						=  3 ;

		public const int 	LEGEND_STYLE_INFO_ROW_VISIBLE					=  4 ;

		public const int 	LEGEND_STYLE_INFO_COUNT						=  5 ;		
		

		/// <summary>
		/// Locate codes count from 0 (PREF_FILE) to 15 without a gap, so a loop over them runs 16
		/// times, and a loop starting at 1 misses PREF_FILE.
		/// </summary>
		public const int 	LOCATE_PREF_FILE						=  0 ;		

		public const int 	LOCATE_DEF_WOR							=  1 ;		

		public const int 	LOCATE_CLR_FILE							=  2 ;		

		public const int 	LOCATE_PEN_FILE							=  3 ;		

		public const int 	LOCATE_FNT_FILE							=  4 ;		

		public const int 	LOCATE_ABB_FILE							=  5 ;		

		public const int 	LOCATE_PRJ_FILE							=  6 ;		

		public const int 	LOCATE_MNU_FILE							=  7 ;		

		public const int 	LOCATE_CUSTSYMB_DIR						=  8 ;		

		public const int 	LOCATE_THMTMPLT_DIR						=  9 ;		

		public const int 	LOCATE_GRAPH_DIR						=  10 ;		

		public const int 	LOCATE_WMS_SERVERLIST						=  11 ;		

		public const int 	LOCATE_WFS_SERVERLIST						=  12 ;		
		
		public const int 	LOCATE_GEOCODE_SERVERLIST					=  13 ;		

		public const int 	LOCATE_ROUTING_SERVERLIST					=  14 ;		

		public const int 	LOCATE_LAYOUT_TEMPLATE_DIR					=  15 ;		
		

		/// <summary>
		/// 3D map codes run 1-23 without a gap. The camera names come in threes: X, Y, Z at 10-12,
		/// FOCAL_X to FOCAL_Z at 13-15, VU_1 to VU_3 at 16-18 and VPN_1 to VPN_3 at 19-21.
		/// </summary>
		public const int 	MAP3D_INFO_SCALE						=  1 ;

		public const int 	MAP3D_INFO_RESOLUTION_X						=  2 ;

		public const int 	MAP3D_INFO_RESOLUTION_Y						=  3 ;

		public const int 	MAP3D_INFO_BACKGROUND						=  4 ;

		public const int 	MAP3D_INFO_UNITS						=  5 ;

		public const int 	MAP3D_INFO_LIGHT_X						=  6 ;

		public const int 	MAP3D_INFO_LIGHT_Y						=  7 ;

		public const int 	MAP3D_INFO_LIGHT_Z						=  8 ;

		public const int 	MAP3D_INFO_LIGHT_COLOR						=  9 ;

		public const int 	MAP3D_INFO_CAMERA_X						=  10 ;

		public const int 	MAP3D_INFO_CAMERA_Y						=  11 ;

		public const int 	MAP3D_INFO_CAMERA_Z						=  12 ;

		public const int 	MAP3D_INFO_CAMERA_FOCAL_X					=  13 ;

		public const int 	MAP3D_INFO_CAMERA_FOCAL_Y					=  14 ;

		public const int 	MAP3D_INFO_CAMERA_FOCAL_Z					=  15 ;

		public const int 	MAP3D_INFO_CAMERA_VU_1						=  16 ;

		public const int 	MAP3D_INFO_CAMERA_VU_2						=  17 ;

		public const int 	MAP3D_INFO_CAMERA_VU_3						=  18 ;

		public const int 	MAP3D_INFO_CAMERA_VPN_1						=  19 ;

		public const int 	MAP3D_INFO_CAMERA_VPN_2						=  20 ;

		public const int 	MAP3D_INFO_CAMERA_VPN_3						=  21 ;

		/// <summary>
		/// CLIP_NEAR and CLIP_FAR (22, 23) end the 3D map group.
		/// </summary>
		public const int 	MAP3D_INFO_CAMERA_CLIP_NEAR					=  22 ;

		public const int 	MAP3D_INFO_CAMERA_CLIP_FAR					=  23 ;
	
		
		/// <summary>
		/// Mapper codes run 1-31 without a gap, then 200. MINX, MINY, MAXX and MAXY are 5-8 here,
		/// but 20-23 in TAB_INFO and 1-4 in OBJ_GEO.
		/// </summary>
		public const int 	MAPPER_INFO_ZOOM						=  1 ;

		public const int 	MAPPER_INFO_SCALE						=  2 ;

		public const int 	MAPPER_INFO_CENTERX						=  3 ;

		public const int 	MAPPER_INFO_CENTERY						=  4 ;

		public const int 	MAPPER_INFO_MINX						=  5 ;

		public const int 	MAPPER_INFO_MINY						=  6 ;

		public const int 	MAPPER_INFO_MAXX						=  7 ;

		public const int 	MAPPER_INFO_MAXY						=  8 ;

		public const int 	MAPPER_INFO_LAYERS						=  9 ;

		public const int 	MAPPER_INFO_EDIT_LAYER						=  10 ;

		public const int 	MAPPER_INFO_XYUNITS						=  11 ;

		public const int 	MAPPER_INFO_DISTUNITS						=  12 ;

		public const int 	MAPPER_INFO_AREAUNITS						=  13 ;

		public const int 	MAPPER_INFO_SCROLLBARS						=  14 ;

		/// <summary>
		/// MAPPER_INFO_DISPLAY is a code (15), while MAPPER_INFO_DISPLAY_SCALE, _ZOOM and _POSITION
		/// further down are values 0-2, so the prefix alone does not separate codes from values
		/// here.
		/// </summary>
		public const int 	MAPPER_INFO_DISPLAY						=  15 ;

		public const int 	MAPPER_INFO_NUM_THEMATIC					=  16 ;

		/// <summary>
		/// COORDSYS_CLAUSE (17) and COORDSYS_CLAUSE_WITH_BOUNDS (22) are two codes; TAB_INFO has
		/// the opposite pair, COORDSYS_CLAUSE 29 and COORDSYS_CLAUSE_WITHOUT_BOUNDS 37.
		/// </summary>
		public const int 	MAPPER_INFO_COORDSYS_CLAUSE					=  17 ;

		public const int 	MAPPER_INFO_COORDSYS_NAME					=  18 ;

		public const int 	MAPPER_INFO_MOVE_DUPLICATE_NODES				=  19 ;

		public const int 	MAPPER_INFO_DIST_CALC_TYPE					=  20 ;
		
		/// <summary>
		/// DISPLAY_DMS at 21 is a query code despite its name; the 0-2 values
		/// MAPPER_INFO_DISPLAY_DECIMAL, _DEGMINSEC and _MGRS are a separate set.
		/// </summary>
		public const int 	MAPPER_INFO_DISPLAY_DMS						=  21 ;

		public const int 	MAPPER_INFO_COORDSYS_CLAUSE_WITH_BOUNDS				=  22 ;

		public const int 	MAPPER_INFO_CLIP_TYPE						=  23 ;

		public const int 	MAPPER_INFO_CLIP_REGION						=  24 ;

		public const int 	MAPPER_INFO_REPROJECTION					=  25 ;

		public const int 	MAPPER_INFO_RESAMPLING						=  26 ;

		public const int 	MAPPER_INFO_MERGE_MAP						=  27 ;

		public const int 	MAPPER_INFO_ALL_LAYERS						=  28 ;

		public const int 	MAPPER_INFO_GROUPLAYERS						=  29 ;

		public const int 	MAPPER_INFO_LABELS_SELECTABLE					=  30 ;

		public const int 	MAPPER_INFO_HAS_CUSTOM_LABELS					=  31 ;

		/// <summary>
		/// 200 stands apart from the mapper query codes 1-31.
		/// </summary>
		public const int 	MAPPER_INFO_NUM_ADORNMENTS					=  200 ;
		

		/// <summary>
		/// This set and MAPPER_INFO_DISPLAY_SCALE/ZOOM/POSITION below both start at 0. A 0 means
		/// DECIMAL in one set and SCALE in the other.
		/// </summary>
		public const int 	MAPPER_INFO_DISPLAY_DECIMAL					=  0 ;		

		public const int 	MAPPER_INFO_DISPLAY_DEGMINSEC					=  1 ;		

		public const int 	MAPPER_INFO_DISPLAY_MGRS					=  2 ;		
		

		public const int 	MAPPER_INFO_DISPLAY_SCALE					=  0 ;		

		public const int 	MAPPER_INFO_DISPLAY_ZOOM					=  1 ;		

		public const int 	MAPPER_INFO_DISPLAY_POSITION					=  2 ;		

		

		/// <summary>
		/// SPHERICAL is 0 and CARTESIAN 1, so an unset int reads as SPHERICAL.
		/// </summary>
		public const int	MAPPER_INFO_DIST_SPHERICAL						=  0 ;		

		public const int 	MAPPER_INFO_DIST_CARTESIAN					=  1 ;		
		

		/// <summary>
		/// Clip values run 0-2 with DISPLAY_ALL at 0.
		/// </summary>
		public const int 	MAPPER_INFO_CLIP_DISPLAY_ALL					=  0 ;		

		public const int 	MAPPER_INFO_CLIP_DISPLAY_POLYOBJ				=  1 ;		

		public const int 	MAPPER_INFO_CLIP_OVERLAY					=  2 ;		
		

		/// <summary>
		/// Menu item codes run 1-9 without a gap.
		/// </summary>
		public const int 	MENUITEM_INFO_ENABLED						=  1 ;

		public const int 	MENUITEM_INFO_CHECKED						=  2 ;

		public const int 	MENUITEM_INFO_CHECKABLE						=  3 ;

		public const int 	MENUITEM_INFO_SHOWHIDEABLE					=  4 ;

		public const int 	MENUITEM_INFO_ACCELERATOR					=  5 ;

		public const int 	MENUITEM_INFO_TEXT						=  6 ;

		public const int 	MENUITEM_INFO_HELPMSG						=  7 ;

		public const int 	MENUITEM_INFO_HANDLER						=  8 ;

		public const int 	MENUITEM_INFO_ID						=  9 ;
		

		/// <summary>
		/// OBJ_GEO codes share numbers: 1 is MINX, LINEBEGX and POINTX, and 5 is ARCBEGANGLE,
		/// TEXTLINEX, ROUNDRADIUS and CENTROID. Which reading applies depends on the object the
		/// query is made on. Because these names are equal constants, they cannot sit together as
		/// case labels in one switch.
		/// </summary>
		public const int 	OBJ_GEO_MINX							=  1 ;

		public const int 	OBJ_GEO_LINEBEGX						=  1 ;

		public const int 	OBJ_GEO_POINTX							=  1 ;

		public const int 	OBJ_GEO_MINY							=  2 ;

		public const int 	OBJ_GEO_LINEBEGY						=  2 ;

		public const int 	OBJ_GEO_POINTY							=  2 ;

		public const int 	OBJ_GEO_MAXX							=  3 ;

		public const int 	OBJ_GEO_LINEENDX						=  3 ;

		public const int 	OBJ_GEO_MAXY							=  4 ;

		public const int 	OBJ_GEO_LINEENDY						=  4 ;

		public const int 	OBJ_GEO_ARCBEGANGLE						=  5 ;

		public const int 	OBJ_GEO_TEXTLINEX						=  5 ;

		public const int 	OBJ_GEO_ROUNDRADIUS						=  5 ;

		public const int 	OBJ_GEO_CENTROID						=  5 ;

		/// <summary>
		/// From 6 up the shared names thin out: 6 is ARCENDANGLE or TEXTLINEY, and 7, 8 and 9 each
		/// have one name, TEXTANGLE, POINTZ and POINTM.
		/// </summary>
		public const int 	OBJ_GEO_ARCENDANGLE						=  6 ;

		public const int 	OBJ_GEO_TEXTLINEY						=  6 ;

		public const int 	OBJ_GEO_TEXTANGLE						=  7 ;

		public const int 	OBJ_GEO_POINTZ							=  8 ;

		public const int 	OBJ_GEO_POINTM							=  9 ;
		

		/// <summary>
		/// OBJ_INFO values also overlap. PEN, SYMBOL and TEXTFONT are all 2, and BRUSH and
		/// TEXTSTRING are both 3. NPNTS (20) and NPOLYGONS (21) break the order of the list, so a
		/// loop over 1..15 does not reach them.
		/// </summary>
		public const int 	OBJ_INFO_TYPE							=  1 ;

		public const int 	OBJ_INFO_PEN							=  2 ;

		public const int 	OBJ_INFO_SYMBOL							=  2 ;

		public const int 	OBJ_INFO_TEXTFONT						=  2 ;

		public const int 	OBJ_INFO_BRUSH							=  3 ;

		public const int 	OBJ_INFO_NPNTS							=  20 ;

		public const int 	OBJ_INFO_TEXTSTRING						=  3 ;

		public const int 	OBJ_INFO_SMOOTH							=  4 ;

		/// <summary>
		/// FRAME_WIN, SMOOTH and TEXTSPACING all take 4, and FRAMETITLE and TEXTARROW share 6
		/// further down.
		/// </summary>
		public const int 	OBJ_INFO_FRAME_WIN						=  4 ;

		public const int 	OBJ_INFO_NPOLYGONS						=  21 ;

		public const int 	OBJ_INFO_TEXTSPACING						=  4 ;

		public const int 	OBJ_INFO_TEXTJUSTIFY						=  5 ;

		public const int 	OBJ_INFO_FRAMETITLE						=  6 ;

		public const int 	OBJ_INFO_TEXTARROW						=  6 ;

		public const int 	OBJ_INFO_FILLFRAME						=  7 ;

		/// <summary>
		/// REGION, PLINE and MPOINT (8-10) lead into NONEMPTY at 11 and the Z and M codes at 12-15.
		/// </summary>
		public const int 	OBJ_INFO_REGION							=  8 ;

		public const int 	OBJ_INFO_PLINE							=  9 ;

		public const int 	OBJ_INFO_MPOINT							=  10 ;

		public const int 	OBJ_INFO_NONEMPTY						=  11 ;

		public const int 	OBJ_INFO_Z_UNIT_SET						=  12 ;

		public const int 	OBJ_INFO_Z_UNIT							=  13 ;

		public const int 	OBJ_INFO_H_Z							=  14 ;

		public const int 	OBJ_INFO_H_M							=  15 ;
		

		/// <summary>
		/// Object types run 1-12 without a gap and are a set of their own: OBJ_TYPE_REGION is 7
		/// while OBJ_INFO_REGION is 8, and OBJ_TYPE_PLINE is 4 against OBJ_INFO_PLINE 9.
		/// </summary>
		public const int 	OBJ_TYPE_ARC							=  1 ;

		public const int 	OBJ_TYPE_ELLIPSE						=  2 ;

		public const int 	OBJ_TYPE_LINE							=  3 ;

		public const int 	OBJ_TYPE_PLINE							=  4 ;

		public const int 	OBJ_TYPE_POINT							=  5 ;

		public const int 	OBJ_TYPE_FRAME							=  6 ;

		public const int 	OBJ_TYPE_REGION							=  7 ;

		public const int 	OBJ_TYPE_RECT							=  8 ;

		public const int 	OBJ_TYPE_ROUNDRECT						=  9 ;

		public const int 	OBJ_TYPE_TEXT							=  10 ;

		public const int 	OBJ_TYPE_MPOINT							=  11 ;

		public const int 	OBJ_TYPE_COLLECTION						=  12 ;
		

		public const int 	REGION_INFO_IS_CLOCKWISE					=  1 ;
		

		public const int 	PRISMMAP_INFO_SCALE						=  1 ;

		/// <summary>
		/// Prism-map codes keep the 3D map numbering for the same names (LIGHT_X 6 through CLIP_FAR
		/// 23, SCALE 1, BACKGROUND 4) and have no 2, 3 or 5. INFOTIP_EXPR (24) has no 3D map
		/// counterpart.
		/// </summary>
		public const int 	PRISMMAP_INFO_BACKGROUND						=  4 ;

		public const int 	PRISMMAP_INFO_LIGHT_X						=  6 ;

		public const int 	PRISMMAP_INFO_LIGHT_Y						=  7 ;

		public const int 	PRISMMAP_INFO_LIGHT_Z						=  8 ;

		public const int 	PRISMMAP_INFO_LIGHT_COLOR					=  9 ;

		public const int 	PRISMMAP_INFO_CAMERA_X						=  10 ;

		public const int 	PRISMMAP_INFO_CAMERA_Y						=  11 ;

		public const int 	PRISMMAP_INFO_CAMERA_Z						=  12 ;

		public const int 	PRISMMAP_INFO_CAMERA_FOCAL_X					=  13 ;

		public const int 	PRISMMAP_INFO_CAMERA_FOCAL_Y					=  14 ;

		public const int 	PRISMMAP_INFO_CAMERA_FOCAL_Z					=  15 ;

		public const int 	PRISMMAP_INFO_CAMERA_VU_1					=  16 ;

		public const int 	PRISMMAP_INFO_CAMERA_VU_2					=  17 ;

		public const int 	PRISMMAP_INFO_CAMERA_VU_3					=  18 ;

		public const int 	PRISMMAP_INFO_CAMERA_VPN_1					=  19 ;

		public const int 	PRISMMAP_INFO_CAMERA_VPN_2					=  20 ;

		public const int 	PRISMMAP_INFO_CAMERA_VPN_3					=  21 ;
		
		public const int 	PRISMMAP_INFO_CAMERA_CLIP_NEAR					=  22 ;

		public const int 	PRISMMAP_INFO_CAMERA_CLIP_FAR					=  23 ;

		public const int 	PRISMMAP_INFO_INFOTIP_EXPR					=  24 ;
		

		public const int 	SEARCH_INFO_TABLE						=  1 ;

		public const int 	SEARCH_INFO_ROW							=  2 ;
		

		public const int 	SEL_INFO_TABLENAME						=  1 ;

		public const int 	SEL_INFO_SELNAME						=  2 ;

		public const int 	SEL_INFO_NROWS							=  3 ;
		

		/// <summary>
		/// The status values are sign-coded: 0 and 1 mean success, negatives mean failure, and 99
		/// and 100 are neither. A test such as "result &gt;= 0" therefore treats NEED_DATA and
		/// NO_MORE_DATA as success.
		/// </summary>
		public const int 	SRV_SUCCESS							=  0 ;		

		public const int 	SRV_SUCCESS_WITH_INFO						=  1 ;		

		public const int 	SRV_ERROR							=  -1 ;		

		public const int 	SRV_INVALID_HANDLE						=  -2 ;		
		
		public const int 	SRV_NEED_DATA							=  99 ;		

		public const int 	SRV_NO_MORE_DATA						=  100 ;		
		

		/// <summary>
		/// These column-data statuses reuse -1 and -2, the values of SRV_ERROR and
		/// SRV_INVALID_HANDLE. Read a -1 according to the call that returned it.
		/// </summary>
		public const int 	SRV_NULL_DATA							=  -1 ;		

		public const int 	SRV_TRUNCATED_DATA						=  -2 ;		
		

		/// <summary>
		/// Server column codes run 1-8 without a gap.
		/// </summary>
		public const int 	SRV_COL_INFO_NAME						=  1 ;				

		public const int 	SRV_COL_INFO_TYPE						=  2 ;				

		public const int 	SRV_COL_INFO_WIDTH						=  3 ;				

		public const int 	SRV_COL_INFO_PRECISION						=  4 ;				

		public const int 	SRV_COL_INFO_SCALE						=  5 ;				

		public const int 	SRV_COL_INFO_VALUE						=  6 ;				

		public const int 	SRV_COL_INFO_STATUS						=  7 ;				

		public const int 	SRV_COL_INFO_ALIAS						=  8 ;		
		

		/// <summary>
		/// Server column types use the same numbers as COL_TYPE_* for 1-6 and 8. No server type is
		/// 7, and 16 and 17 have no COL_TYPE counterpart. NONE is 0, so an unset int field reads as
		/// NONE.
		/// </summary>
		public const int 	SRV_COL_TYPE_NONE						=  0 ;		

		public const int 	SRV_COL_TYPE_CHAR						=  1 ;		

		public const int 	SRV_COL_TYPE_DECIMAL						=  2 ;		

		public const int 	SRV_COL_TYPE_INTEGER					=  3 ;		

		public const int 	SRV_COL_TYPE_SMALLINT						=  4 ;		

		public const int 	SRV_COL_TYPE_DATE						=  5 ;		

		public const int 	SRV_COL_TYPE_LOGICAL						=  6 ;		

		public const int 	SRV_COL_TYPE_FLOAT						=  8 ;		

		public const int 	SRV_COL_TYPE_FIXED_LEN_STRING					=  16 ;		

		public const int 	SRV_COL_TYPE_BIN_STRING						=  17 ;		
		

		public const int 	SRV_DRV_INFO_NAME						=  1 ;		

		public const int 	SRV_DRV_INFO_NAME_LIST						=  2 ;		

		public const int 	SRV_DRV_DATA_SOURCE						=  3 ;		
		

		public const int 	SRV_CONNECT_INFO_DRIVER_NAME					=  1 ;		

		public const int 	SRV_CONNECT_INFO_DB_NAME					=  2 ;		

		public const int 	SRV_CONNECT_INFO_SQL_USER_ID					=  3 ;		

		public const int 	SRV_CONNECT_INFO_DS_NAME					=  4 ;		

		public const int 	SRV_CONNECT_INFO_QUOTE_CHAR					=  5 ;		
		

		/// <summary>
		/// The fetch directions are all negative: NEXT -1, PREV -2, FIRST -3, LAST -4.
		/// </summary>
		public const int 	SRV_FETCH_NEXT							=  -1 ;		

		/// <summary>
		/// FETCH_NEXT (-1) equals SRV_ERROR and SRV_NULL_DATA, and FETCH_PREV (-2) equals
		/// SRV_INVALID_HANDLE and SRV_TRUNCATED_DATA, so one switch cannot hold a fetch case and a
		/// status case for the same number.
		/// </summary>
		public const int 	SRV_FETCH_PREV							=  -2 ;		

		public const int 	SRV_FETCH_FIRST							=  -3 ;		

		public const int 	SRV_FETCH_LAST							=  -4 ;		
		

		/// <summary>
		/// History values run 0-2 with NONE at 0.
		/// </summary>
		public const int 	SRV_WM_HIST_NONE						=  0 ;		

		public const int 	SRV_WM_HIST_OVERWRITE						=  1 ;		

		public const int 	SRV_WM_HIST_NO_OVERWRITE					=  2 ;		
		

		/// <summary>
		/// Session codes run 1-4 without a gap.
		/// </summary>
		public const int 	SESSION_INFO_COORDSYS_CLAUSE					=  1 ;

		public const int 	SESSION_INFO_DISTANCE_UNITS					=  2 ;

		public const int 	SESSION_INFO_AREA_UNITS						=  3 ;

		public const int 	SESSION_INFO_PAPER_UNITS					=  4 ;
		

		/// <summary>
		/// Window styles run 0-3 with STANDARD at 0, so an unset int reads as STANDARD.
		/// </summary>
		public const int 	WIN_STYLE_STANDARD						=  0 ;		

		public const int 	WIN_STYLE_CHILD							=  1 ;		

		public const int 	WIN_STYLE_POPUP_FULLCAPTION					=  2 ;		

		public const int 	WIN_STYLE_POPUP							=  3 ;		
		

		/// <summary>
		/// These match the sign of a comparison, but String.Compare and CompareTo only promise a
		/// negative, zero or positive result, not exactly -1 or 1. Test the sign rather than
		/// testing equality with STR_LT or STR_GT.
		/// </summary>
		public const int 	STR_LT								=  -1 ;		

		public const int 	STR_GT								=  1 ;		

		public const int 	STR_EQ								=  0 ;		
		

		/// <summary>
		/// Pen codes skip 3: WIDTH 1, PATTERN 2, COLOR 4, INDEX 5, INTERLEAVED 6, so a loop over
		/// 1..6 meets a 3 that no name holds.
		/// </summary>
		public const int 	PEN_WIDTH							=  1 ;

		public const int 	PEN_PATTERN							=  2 ;

		public const int 	PEN_COLOR							=  4 ;

		public const int 	PEN_INDEX							=  5 ;

		public const int 	PEN_INTERLEAVED							=  6 ;
		

		/// <summary>
		/// Brush codes run 1-3. BRUSH_FORECOLOR is 2, while FONT_FORECOLOR and PEN_COLOR are both
		/// 4.
		/// </summary>
		public const int 	BRUSH_PATTERN							=  1 ;

		public const int 	BRUSH_FORECOLOR							=  2 ;

		public const int 	BRUSH_BACKCOLOR							=  3 ;
		

		public const int 	FONT_NAME							=  1 ;

		public const int 	FONT_STYLE							=  2 ;

		public const int 	FONT_POINTSIZE							=  3 ;

		public const int 	FONT_FORECOLOR							=  4 ;

		public const int 	FONT_BACKCOLOR							=  5 ;
		

		
		/// <summary>
		/// Symbol codes run 1-9 without a gap. SYMBOL_KIND (7) is a code, and SYMBOL_KIND_VECTOR,
		/// _FONT and _CUSTOM below are a separate 1-3 set.
		/// </summary>
		public const int 	SYMBOL_CODE							=  1 ;

		public const int 	SYMBOL_COLOR							=  2 ;

		public const int 	SYMBOL_POINTSIZE						=  3 ;

		public const int 	SYMBOL_ANGLE							=  4 ;

		public const int 	SYMBOL_FONT_NAME						=  5 ;

		public const int 	SYMBOL_FONT_STYLE						=  6 ;

		public const int 	SYMBOL_KIND							=  7 ;

		public const int 	SYMBOL_CUSTOM_NAME						=  8 ;

		public const int 	SYMBOL_CUSTOM_STYLE						=  9 ;
		

		/// <summary>
		/// Symbol kinds run 1-3. There is no 0.
		/// </summary>
		public const int 	SYMBOL_KIND_VECTOR						=  1 ;		

		public const int 	SYMBOL_KIND_FONT						=  2 ;		

		public const int 	SYMBOL_KIND_CUSTOM						=  3 ;		
		

		/// <summary>
		/// Counting MIFULLVERSION at 19, the system codes cover every number from 1 to 19 exactly
		/// once.
		/// </summary>
		public const int 	SYS_INFO_PLATFORM						=  1 ;

		public const int 	SYS_INFO_APPVERSION						=  2 ;

		/// <summary>
		/// 19 appears between APPVERSION (2) and MIVERSION (3). The system query codes are not
		/// listed in numeric order.
		/// </summary>
		public const int 	SYS_INFO_MIFULLVERSION						=  19 ;

		public const int 	SYS_INFO_MIVERSION						=  3 ;

		public const int 	SYS_INFO_RUNTIME						=  4 ;

		public const int 	SYS_INFO_CHARSET						=  5 ;

		public const int 	SYS_INFO_COPYPROTECTED						=  6 ;

		public const int 	SYS_INFO_APPLICATIONWND						=  7 ;

		public const int 	SYS_INFO_DDESTATUS						=  8 ;

		public const int 	SYS_INFO_MAPINFOWND						=  9 ;

		public const int 	SYS_INFO_NUMBER_FORMAT						=  10 ;

		public const int 	SYS_INFO_DATE_FORMAT						=  11 ;

		public const int 	SYS_INFO_DIG_INSTALLED						=  12 ;

		public const int 	SYS_INFO_DIG_MODE						=  13 ;

		public const int 	SYS_INFO_MIPLATFORM						=  14 ;

		public const int 	SYS_INFO_MDICLIENTWND						=  15 ;

		public const int 	SYS_INFO_PRODUCTLEVEL						=  16 ;

		public const int 	SYS_INFO_APPIDISPATCH						=  17 ;

		public const int 	SYS_INFO_MIBUILD_NUMBER						=  18 ;
		

		/// <summary>
		/// Platform codes and MIPLATFORM_* both begin SPECIAL at 0, but from 1 up the same number
		/// names a different platform in each set.
		/// </summary>
		public const int 	PLATFORM_SPECIAL						=  0 ;		

		/// <summary>
		/// PLATFORM_WIN is 1, while MIPLATFORM_WIN16 is 1 and MIPLATFORM_WIN32 is 2.
		/// </summary>
		public const int 	PLATFORM_WIN							=  1 ;		

		public const int 	PLATFORM_MAC							=  2 ;		

		public const int 	PLATFORM_MOTIF							=  3 ;		

		public const int 	PLATFORM_X11							=  4 ;		

		public const int 	PLATFORM_XOL							=  5 ;		
		

		public const int 	MIPLATFORM_SPECIAL						=  0 ;		

		public const int 	MIPLATFORM_WIN16						=  1 ;		

		public const int 	MIPLATFORM_WIN32						=  2 ;		

		public const int 	MIPLATFORM_POWERMAC						=  3 ;		

		public const int 	MIPLATFORM_MAC68K						=  4 ;		

		public const int 	MIPLATFORM_HP							=  5 ;		

		public const int 	MIPLATFORM_SUN							=  6 ;		
		

		/// <summary>
		/// Table codes run 1-44, skip 45 and 46, and go on through 47-55.
		/// </summary>
		public const int 	TAB_INFO_NAME							=  1 ;

		public const int 	TAB_INFO_NUM							=  2 ;

		public const int 	TAB_INFO_TYPE							=  3 ;

		public const int 	TAB_INFO_NCOLS							=  4 ;

		public const int 	TAB_INFO_MAPPABLE						=  5 ;

		public const int 	TAB_INFO_READONLY						=  6 ;

		public const int 	TAB_INFO_TEMP							=  7 ;

		public const int 	TAB_INFO_NROWS							=  8 ;

		public const int 	TAB_INFO_EDITED							=  9 ;

		public const int 	TAB_INFO_FASTEDIT						=  10 ;

		public const int 	TAB_INFO_UNDO							=  11 ;

		/// <summary>
		/// MAPPABLE (5) and MAPPABLE_TABLE (12) are two distinct codes.
		/// </summary>
		public const int 	TAB_INFO_MAPPABLE_TABLE						=  12 ;

		public const int 	TAB_INFO_USERMAP						=  13 ;

		public const int 	TAB_INFO_USERBROWSE						=  14 ;

		public const int 	TAB_INFO_USERCLOSE						=  15 ;

		public const int 	TAB_INFO_USEREDITABLE						=  16 ;

		public const int 	TAB_INFO_USERREMOVEMAP						=  17 ;

		public const int 	TAB_INFO_USERDISPLAYMAP						=  18 ;

		public const int 	TAB_INFO_TABFILE						=  19 ;

		public const int 	TAB_INFO_MINX							=  20 ;

		public const int 	TAB_INFO_MINY							=  21 ;

		public const int 	TAB_INFO_MAXX							=  22 ;

		public const int 	TAB_INFO_MAXY							=  23 ;

		public const int 	TAB_INFO_SEAMLESS						=  24 ;

		public const int 	TAB_INFO_COORDSYS_MINX						=  25 ;

		public const int 	TAB_INFO_COORDSYS_MINY						=  26 ;

		public const int 	TAB_INFO_COORDSYS_MAXX						=  27 ;

		public const int 	TAB_INFO_COORDSYS_MAXY						=  28 ;

		public const int 	TAB_INFO_COORDSYS_CLAUSE					=  29 ;

		public const int 	TAB_INFO_COORDSYS_NAME						=  30 ;

		public const int 	TAB_INFO_NREFS							=  31 ;
		
		public const int 	TAB_INFO_SUPPORT_MZ						=  32 ;

		public const int 	TAB_INFO_Z_UNIT_SET						=  33 ;

		public const int 	TAB_INFO_Z_UNIT							=  34 ;

		public const int 	TAB_INFO_BROWSER_LIST						=  35 ;

		public const int 	TAB_INFO_THEME_METADATA						=  36 ;

		public const int 	TAB_INFO_COORDSYS_CLAUSE_WITHOUT_BOUNDS				=  37 ;

		public const int 	TAB_INFO_DESCRIPTION						=  38 ;

		public const int 	TAB_INFO_TABLEID						=  39 ;

		public const int 	TAB_INFO_PARENTTABLEID						=  40 ;

		public const int 	TAB_INFO_ISMANAGED						=  41 ;

		public const int 	TAB_INFO_ADSK_TEXTOBJECT					=  42 ;

		public const int 	TAB_INFO_OVERRIDE_COORDINATE_ORDER				=  43 ;

		public const int 	TAB_INFO_PERSIST						=  44 ;
		
		/// <summary>
		/// DATA_FORMAT is a code (47) that opens the block after the gap; the TAB_DATA_FORMAT_*
		/// names below are a separate set of values from 0 to 16.
		/// </summary>
		public const int 	TAB_INFO_DATA_FORMAT						=  47 ;

		public const int 	TAB_INFO_CHARSET						=  48 ;

		public const int 	TAB_INFO_MAP_BLOCKSIZE						=  49 ;

		public const int 	TAB_INFO_READVERSION						=  50 ;

		public const int 	TAB_INFO_EDITVERSION						=  51 ;

		public const int 	TAB_INFO_READALLVERSION						=  52 ;

		public const int 	TAB_INFO_LOCALE							=  53 ;

		public const int 	TAB_INFO_CONNECTIONS_COUNT					=  54 ;

		public const int 	TAB_INFO_SCHEMAS_COUNT						=  55 ;
		
		/// <summary>
		/// 55 is the highest table query code, but no name uses 45 or 46. Code that treats the
		/// bound as a count, or expects each value up to it to be defined, will be off.
		/// </summary>
		public const int 	TAB_INFO_MAX_DEFINES						= TAB_INFO_SCHEMAS_COUNT ;
		

		public const int 	TABLE_SCHEMA_INFO_NAME						=  1 ; 
		

		public const int 	TABLE_CONNECTION_INFO_NUMBER					=  1 ; 
		

		/// <summary>
		/// Table types run 1-9 without a gap and have no 0, unlike the data formats, which start at
		/// TAB_DATA_FORMAT_NONE = 0.
		/// </summary>
		public const int 	TAB_TYPE_BASE							=  1 ;		

		public const int 	TAB_TYPE_RESULT							=  2 ;		

		public const int 	TAB_TYPE_VIEW							=  3 ;		

		public const int 	TAB_TYPE_IMAGE							=  4 ;		

		public const int 	TAB_TYPE_LINKED							=  5 ;		

		public const int 	TAB_TYPE_WMS							=  6 ;		

		public const int 	TAB_TYPE_WFS							=  7 ;		

		public const int 	TAB_TYPE_FME							=  8 ;		

		public const int 	TAB_TYPE_TILESERVER						=  9 ;		
		

		/// <summary>
		/// The numeric data formats skip 7, 9 and 11-13. These ints are separate from the
		/// TAB_FILE_TYPE_* strings at the end of the class: GPKG is 15 here and the text "GPKG"
		/// there.
		/// </summary>
		public const int 	TAB_DATA_FORMAT_NONE						=  0 ;

		/// <summary>
		/// DBASE 1 through RASTER 6 are contiguous, then come 8, 10, 14, 15 and 16. An array
		/// indexed by format needs 17 slots (0-16) for 12 names, leaving 7, 9, 11, 12 and 13 empty.
		/// </summary>
		public const int 	TAB_DATA_FORMAT_DBASE						=  1 ;

		public const int 	TAB_DATA_FORMAT_LOTUS						=  2 ;

		public const int 	TAB_DATA_FORMAT_ASCII						=  3 ;

		public const int 	TAB_DATA_FORMAT_EXCEL						=  4 ;

		public const int 	TAB_DATA_FORMAT_NATIVE						=  5 ;

		public const int 	TAB_DATA_FORMAT_RASTER						=  6 ;

		public const int 	TAB_DATA_FORMAT_DAO						=  8 ;

		public const int 	TAB_DATA_FORMAT_ODBC						=  10 ;

		public const int 	TAB_DATA_FORMAT_NATIVEX						=  14 ;

		public const int 	TAB_DATA_FORMAT_GPKG						=  15 ;

		public const int 	TAB_DATA_FORMAT_SHAPE						=  16 ;
		

		/// <summary>
		/// The TL_INFO group has one code, and the per-item TL_SEL_INFO codes follow at 1 and 2.
		/// </summary>
		public const int 	TL_INFO_SEL_COUNT						=  1 ;
		

		public const int 	TL_SEL_INFO_NAME						=  1 ;

		public const int 	TL_SEL_INFO_ID							=  2 ;

		

		/// <summary>
		/// Raster table codes run 1-13 without a gap.
		/// </summary>
		public const int 	RASTER_TAB_INFO_IMAGE_NAME					=  1 ;

		public const int 	RASTER_TAB_INFO_WIDTH						=  2 ;

		public const int 	RASTER_TAB_INFO_HEIGHT						=  3 ;

		public const int 	RASTER_TAB_INFO_IMAGE_TYPE					=  4 ;

		public const int 	RASTER_TAB_INFO_BITS_PER_PIXEL					=  5 ;

		public const int 	RASTER_TAB_INFO_IMAGE_CLASS					=  6 ;

		public const int 	RASTER_TAB_INFO_NUM_CONTROL_POINTS				=  7 ;

		public const int 	RASTER_TAB_INFO_BRIGHTNESS					=  8 ;

		public const int 	RASTER_TAB_INFO_CONTRAST					=  9 ;

		public const int 	RASTER_TAB_INFO_GREYSCALE					=  10 ;

		public const int 	RASTER_TAB_INFO_DISPLAY_TRANSPARENT				=  11 ;

		public const int 	RASTER_TAB_INFO_TRANSPARENT_COLOR				=  12 ;

		public const int 	RASTER_TAB_INFO_ALPHA						=  13 ;
		

		/// <summary>
		/// Image types run 0-2 with RASTER at 0, so an unset int reads as RASTER.
		/// </summary>
		public const int 	IMAGE_TYPE_RASTER						=  0 ;		

		public const int 	IMAGE_TYPE_GRID							=  1 ;		

		public const int 	IMAGE_TYPE_WMS							=  2 ;		
		

		/// <summary>
		/// Image classes run 0-3 with BILEVEL at 0.
		/// </summary>
		public const int 	IMAGE_CLASS_BILEVEL						=  0 ;		

		public const int 	IMAGE_CLASS_GREYSCALE					=  1 ;		

		public const int 	IMAGE_CLASS_PALETTE						=  2 ;		

		public const int 	IMAGE_CLASS_RGB							=  3 ;		
		

		/// <summary>
		/// Grid table codes run 1-3.
		/// </summary>
		public const int 	GRID_TAB_INFO_MIN_VALUE						=  1 ;

		public const int 	GRID_TAB_INFO_MAX_VALUE						=  2 ;

		public const int 	GRID_TAB_INFO_H_HILLSHADE					=  3 ;
		

		/// <summary>
		/// The control-point codes come in X, Y pairs: each X is odd and its Y the next even number
		/// (1-2, 3-4, 5-6).
		/// </summary>
		public const int 	RASTER_CONTROL_POINT_X						=  1 ;

		public const int 	RASTER_CONTROL_POINT_Y						=  2 ;

		public const int 	GEO_CONTROL_POINT_X						=  3 ;

		public const int 	GEO_CONTROL_POINT_Y						=  4 ;

		public const int 	TAB_GEO_CONTROL_POINT_X						=  5 ;

		public const int 	TAB_GEO_CONTROL_POINT_Y						=  6 ;
		

		/// <summary>
		/// Window query codes start at 1 and go on from 3, so no WIN_INFO name has the value 2.
		/// </summary>
		public const int 	WIN_INFO_NAME							=  1 ;

		public const int 	WIN_INFO_TYPE							=  3 ;

		public const int 	WIN_INFO_WIDTH							=  4 ;

		public const int 	WIN_INFO_HEIGHT							=  5 ;

		public const int 	WIN_INFO_X							=  6 ;

		public const int 	WIN_INFO_Y							=  7 ;

		public const int 	WIN_INFO_TOPMOST						=  8 ;

		public const int 	WIN_INFO_STATE							=  9 ;

		public const int 	WIN_INFO_TABLE							=  10 ;

		/// <summary>
		/// This shares 10 with WIN_INFO_TABLE. The two names stand for the same number and cannot
		/// be told apart at run time.
		/// </summary>
		public const int 	WIN_INFO_LEGENDS_MAP						= 10 ;

		public const int 	WIN_INFO_OPEN							=  11 ;

		public const int 	WIN_INFO_WND							=  12 ;

		public const int 	WIN_INFO_WINDOWID						=  13 ;

		public const int 	WIN_INFO_WORKSPACE						=  14 ;

		public const int 	WIN_INFO_CLOSE_WINDOW						=  15 ;
		
		public const int 	WIN_INFO_SYSMENUCLOSE						=  16 ;

		public const int 	WIN_INFO_AUTOSCROLL						=  17 ;

		public const int 	WIN_INFO_SMARTPAN						=  18 ;

		public const int 	WIN_INFO_SNAPMODE						=  19 ;

		public const int 	WIN_INFO_SNAPTHRESHOLD						=  20 ;

		public const int 	WIN_INFO_PRINTER_NAME						=  21 ;

		public const int 	WIN_INFO_PRINTER_ORIENT						=  22 ;

		public const int 	WIN_INFO_PRINTER_COPIES						=  23 ;

		public const int 	WIN_INFO_PRINTER_PAPERSIZE					=  24 ;

		public const int 	WIN_INFO_PRINTER_LEFTMARGIN					=  25 ;

		public const int 	WIN_INFO_PRINTER_RIGHTMARGIN					=  26 ;

		public const int 	WIN_INFO_PRINTER_TOPMARGIN					=  27 ;

		public const int 	WIN_INFO_PRINTER_BOTTOMMARGIN					=  28 ;

		/// <summary>
		/// PRINTER_BORDER, PRINTER_TRUECOLOR and PRINTER_DITHER (29-31) reappear as EXPORT codes
		/// 35-37, six higher. PRINTER_METHOD (32) has no EXPORT form, so TRANSPRASTER and
		/// TRANSPVECTOR move by only five, from 33 and 34 to 38 and 39.
		/// </summary>
		public const int 	WIN_INFO_PRINTER_BORDER						=  29 ;

		public const int 	WIN_INFO_PRINTER_TRUECOLOR					=  30 ;

		public const int 	WIN_INFO_PRINTER_DITHER						=  31 ;

		public const int 	WIN_INFO_PRINTER_METHOD						=  32 ;

		public const int 	WIN_INFO_PRINTER_TRANSPRASTER					=  33 ;

		public const int 	WIN_INFO_PRINTER_TRANSPVECTOR					=  34 ;

		public const int 	WIN_INFO_EXPORT_BORDER						=  35 ;

		public const int 	WIN_INFO_EXPORT_TRUECOLOR					=  36 ;

		public const int 	WIN_INFO_EXPORT_DITHER						=  37 ;

		public const int 	WIN_INFO_EXPORT_TRANSPRASTER					=  38 ;

		public const int 	WIN_INFO_EXPORT_TRANSPVECTOR					=  39 ;

		/// <summary>
		/// PRINTER_SCALE_PATTERNS at 40 comes after the export codes rather than with the other
		/// printer codes at 21-34.
		/// </summary>
		public const int 	WIN_INFO_PRINTER_SCALE_PATTERNS					=  40 ;

		public const int 	WIN_INFO_EXPORT_ANTIALIASING				=  41 ;

		public const int 	WIN_INFO_EXPORT_THRESHOLD					=  42 ;

		public const int 	WIN_INFO_EXPORT_MKSIZE						=  43 ;

		public const int 	WIN_INFO_EXPORT_FILTER						=  44 ;

		/// <summary>
		/// The rendering codes 45-48 end the window group, so 48 is the highest WIN_INFO_ code.
		/// </summary>
		public const int 	WIN_INFO_ENHANCED_RENDERING					=  45 ;

		public const int 	WIN_INFO_SMOOTH_TEXT						=  46 ;

		public const int 	WIN_INFO_SMOOTH_IMAGE						=  47 ;

		public const int 	WIN_INFO_SMOOTH_VECTOR						=  48 ;

		

		/// <summary>
		/// Window type numbers are not contiguous: 1-4, then 19, 25, 27, 28, 35, and a block from
		/// 1001. Test with explicit cases, not with ranges.
		/// </summary>
		public const int 	WIN_MAPPER							=  1 ;

		public const int 	WIN_BROWSER							=  2 ;

		public const int 	WIN_LAYOUT							=  3 ;

		public const int 	WIN_GRAPH							=  4 ;

		public const int 	WIN_BUTTONPAD						=  19 ;

		public const int 	WIN_TOOLBAR							=  25 ;

		public const int 	WIN_CART_LEGEND						=  27 ;

		public const int 	WIN_3DMAP							=  28 ;

		public const int 	WIN_LEGEND_DESIGNER						=  35 ;

		public const int 	WIN_HELP							=  1001 ;

		public const int 	WIN_MAPBASIC						=  1002 ;

		public const int 	WIN_MESSAGE							=  1003 ;

		public const int 	WIN_RULER							=  1007 ;

		/// <summary>
		/// Despite the prefix, WIN_INFO is a window type (1008) in this set, not one of the
		/// WIN_INFO_* query codes 1-48, so a search or rename by prefix catches both.
		/// </summary>
		public const int 	WIN_INFO							=  1008 ;

		public const int 	WIN_LEGEND							=  1009 ;

		public const int 	WIN_STATISTICS						=  1010 ;

		public const int 	WIN_MAPINFO							=  1011 ;

		/// <summary>
		/// 1004-1006 come after 1011 in the list. They fill the space between WIN_MAPBASIC (1002),
		/// WIN_MESSAGE (1003) and WIN_RULER (1007).
		/// </summary>
		public const int 	WIN_TOOLPICKER						=  1004 ;

		public const int 	WIN_PENPICKER						=  1005 ;

		public const int 	WIN_SYMBOLPICKER						=  1006 ;

		

		/// <summary>
		/// NORMAL is 0, so an unset window state reads as normal.
		/// </summary>
		public const int 	WIN_STATE_NORMAL						=  0 ;		

		public const int 	WIN_STATE_MINIMIZED						=  1 ;		

		public const int 	WIN_STATE_MAXIMIZED						=  2 ;		
		

		/// <summary>
		/// These equal ORIENTATION_PORTRAIT and ORIENTATION_LANDSCAPE (1, 2). The printer set has
		/// no counterpart for ORIENTATION_CUSTOM (3).
		/// </summary>
		public const int 	WIN_PRINTER_PORTRAIT						=  1 ;		

		public const int 	WIN_PRINTER_LANDSCAPE						=  2 ;		

		/// <summary>
		/// Filter values run 0-5, and ALL_DIRECTIONS_1 and ALL_DIRECTIONS_2 are two separate
		/// values, 1 and 2.
		/// </summary>
		public const int 	FILTER_VERTICALLY_AND_HORIZONTALLY					=  0 ;		

		public const int 	FILTER_ALL_DIRECTIONS_1						=  1 ;		

		public const int 	FILTER_ALL_DIRECTIONS_2						=  2 ;		

		public const int 	FILTER_DIAGONALLY						=  3 ;		

		public const int 	FILTER_HORIZONTALLY						=  4 ;		

		public const int 	FILTER_VERTICALLY						=  5 ;		
		

		/// <summary>
		/// Error numbers are listed by name, not by value. All are distinct, so they can be
		/// switched on together.
		/// </summary>
		public const int 	ERR_BAD_WINDOW							=  590 ;

		/// <summary>
		/// Some error numbers sit side by side: 589 and 590, 642-644, 696-699, 842 and 843, and 911
		/// and 912.
		/// </summary>
		public const int 	ERR_BAD_WINDOW_NUM						=  648 ;

		public const int 	ERR_CANT_INITIATE_LINK						=  698 ;

		public const int 	ERR_CMD_NOT_SUPPORTED						=  642 ;

		public const int 	ERR_FCN_ARG_RANGE						=  644 ;

		public const int 	ERR_FCN_INVALID_FMT						=  643 ;

		public const int 	ERR_FCN_OBJ_FETCH_FAILED						=  650 ;

		public const int 	ERR_FILEMGR_NOTOPEN						=  366 ;

		public const int 	ERR_FP_MATH_LIB_DOMAIN						=  911 ;

		public const int 	ERR_FP_MATH_LIB_RANGE						=  912 ;

		public const int 	ERR_INVALID_CHANNEL						=  696 ;

		public const int 	ERR_INVALID_READ_CONTROL					=  842 ;

		public const int 	ERR_INVALID_TRIG_CONTROL						=  843 ;

		public const int 	ERR_NO_FIELD							=  319 ;

		public const int 	ERR_NO_RESPONSE_FROM_APP						=  697 ;

		public const int 	ERR_PROCESS_FAILED_IN_APP						=  699 ;

		public const int 	ERR_NULL_SELECTION						=  589 ;

		public const int 	ERR_TABLE_NOT_FOUND						=  405 ;

		public const int 	ERR_WANT_MAPPER_WIN						=  313 ;

		public const int 	ERR_CANT_ACCESS_FILE						=  825 ;

		/// <summary>
		/// File types are compared as text. C# == on strings is ordinal and case-sensitive, so
		/// these only match the exact upper-case spelling. Note that GEOPACKAGE has the value
		/// "GPKG", while SHAPEFILE has the value "SHAPEFILE".
		/// </summary>
		public const string TAB_FILE_TYPE_ACCESS = "ACCESS";
		public const string TAB_FILE_TYPE_ASCII = "ASCII";
		public const string TAB_FILE_TYPE_DBF = "DBF";
		public const string TAB_FILE_TYPE_FME = "FME";
		public const string TAB_FILE_TYPE_GEOPACKAGE = "GPKG";
		public const string TAB_FILE_TYPE_GRID = "GRID";
		public const string TAB_FILE_TYPE_NATIVE = "NATIVE";
		/// <summary>
		/// NATIVE is a prefix of NATIVEX and LINKED of LINKEDX, so StartsWith or Contains matching
		/// would take the longer names for the shorter ones; whole-string equality keeps them
		/// apart.
		/// </summary>
		public const string TAB_FILE_TYPE_NATIVEX = "NATIVEX";
		public const string TAB_FILE_TYPE_ODBC = "ODBC";
		public const string TAB_FILE_TYPE_LINKED = "LINKED";
		public const string TAB_FILE_TYPE_LINKEDX = "LINKEDX";
		public const string TAB_FILE_TYPE_RASTER = "RASTER";
		public const string TAB_FILE_TYPE_SEAMLESS = "SEAMLESS";
		public const string TAB_FILE_TYPE_SHAPEFILE = "SHAPEFILE";
		public const string TAB_FILE_TYPE_WKS = "WKS";
		public const string TAB_FILE_TYPE_WMS = "WMS";
		/// <summary>
		/// XLS and ASCII have int relatives, TAB_DATA_FORMAT_EXCEL 4 and TAB_DATA_FORMAT_ASCII 3,
		/// but nothing in the class converts between the string names and the int values.
		/// </summary>
		public const string TAB_FILE_TYPE_XLS = "XLS";

    }
}
