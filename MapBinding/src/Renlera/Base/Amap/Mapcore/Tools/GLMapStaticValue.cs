/*
 * Exposes the Java class com/renlera/base/amap/mapcore/tools/GLMapStaticValue to .NET as a
 * Java.Lang.Object peer that holds map engine constants. Two kinds of member sit side by side.
 * Most values are C# const fields: their numbers are copied into this file and compiled into every
 * caller. A smaller set are static properties that read or write the live Java static field
 * through JNI on each access. Every JNI access goes through the one static _members table, which
 * ties the Java class name to this managed type and also serves the constructors and the peer-type
 * overrides at the end.
 */
using Android.Runtime;
using Java.Interop;
using System;
namespace Com.Renlera.Base.Amap.Mapcore.Tools
{
	/// <summary>
	/// DoNotGenerateAcw = true means no Android callable wrapper is generated for this type. The
	/// Java class with this exact slash-separated name must therefore already exist in the bound
	/// library at run time, or the JNI class lookup fails.
	/// </summary>
	[global::Android.Runtime.Register("com/renlera/base/amap/mapcore/tools/GLMapStaticValue", DoNotGenerateAcw = true)]
	public class GLMapStaticValue : global::Java.Lang.Object
	{
		/// <summary>
		/// This is backed by a Java static int, not a C# const. Each read returns whatever the Java
		/// side holds at that moment, and each write is seen by Java code as well.
		/// </summary>
		[global::Android.Runtime.Register("ESCREEN_SHOT_CALLBACK_BITMAP")]
		public static int EscreenShotCallbackBitmap
		{
			get
			{
				const string __id = "ESCREEN_SHOT_CALLBACK_BITMAP.I";
				try
				{
					// Nothing is cached here, so every read makes a fresh JNI call. Code that
					// needs one stable value across several uses should read it once into a local.
					int __ret = _members.StaticFields.GetInt32Value(__id);
					return __ret;
				}
				finally
				{
				}
			}
			set
			{
				const string __id = "ESCREEN_SHOT_CALLBACK_BITMAP.I";
				try
				{
					// Assigning replaces the Java static for the whole process. Every later read
					// from either language, including the getter above, sees the new number. No
					// range or validity check is applied to value.
					_members.StaticFields.SetValue(__id, value);
				}
				finally
				{
				}
			}
		}

		/// <summary>
		/// The three ESCREEN_SHOT_CALLBACK_* properties have no values compiled into this file.
		/// Whether they are distinct from one another can only be learned at run time by reading
		/// them.
		/// </summary>
		[global::Android.Runtime.Register("ESCREEN_SHOT_CALLBACK_BUFFER")]
		public static int EscreenShotCallbackBuffer
		{
			get
			{
				const string __id = "ESCREEN_SHOT_CALLBACK_BUFFER.I";
				try
				{
					int __ret = _members.StaticFields.GetInt32Value(__id);
					return __ret;
				}
				finally
				{
				}
			}
			set
			{
				const string __id = "ESCREEN_SHOT_CALLBACK_BUFFER.I";
				try
				{
					_members.StaticFields.SetValue(__id, value);
				}
				finally
				{
				}
			}
		}

		[global::Android.Runtime.Register("ESCREEN_SHOT_CALLBACK_FILE")]
		public static int EscreenShotCallbackFile
		{
			get
			{
				const string __id = "ESCREEN_SHOT_CALLBACK_FILE.I";
				try
				{
					int __ret = _members.StaticFields.GetInt32Value(__id);
					return __ret;
				}
				finally
				{
				}
			}
			set
			{
				const string __id = "ESCREEN_SHOT_CALLBACK_FILE.I";
				try
				{
					_members.StaticFields.SetValue(__id, value);
				}
				finally
				{
				}
			}
		}

		/// <summary>
		/// The ESCREEN_SHOT_CARTYPE_* trio is also read live from Java, unlike the const groups
		/// further down. Comparing against them costs a JNI call for each property read.
		/// </summary>
		[global::Android.Runtime.Register("ESCREEN_SHOT_CARTYPE_DEFAULT")]
		public static int EscreenShotCartypeDefault
		{
			get
			{
				const string __id = "ESCREEN_SHOT_CARTYPE_DEFAULT.I";
				try
				{
					int __ret = _members.StaticFields.GetInt32Value(__id);
					return __ret;
				}
				finally
				{
				}
			}
			set
			{
				const string __id = "ESCREEN_SHOT_CARTYPE_DEFAULT.I";
				try
				{
					_members.StaticFields.SetValue(__id, value);
				}
				finally
				{
				}
			}
		}

		[global::Android.Runtime.Register("ESCREEN_SHOT_CARTYPE_JILI")]
		public static int EscreenShotCartypeJili
		{
			get
			{
				const string __id = "ESCREEN_SHOT_CARTYPE_JILI.I";
				try
				{
					int __ret = _members.StaticFields.GetInt32Value(__id);
					return __ret;
				}
				finally
				{
				}
			}
			set
			{
				const string __id = "ESCREEN_SHOT_CARTYPE_JILI.I";
				try
				{
					_members.StaticFields.SetValue(__id, value);
				}
				finally
				{
				}
			}
		}

		[global::Android.Runtime.Register("ESCREEN_SHOT_CARTYPE_LUCHANG")]
		public static int EscreenShotCartypeLuchang
		{
			get
			{
				const string __id = "ESCREEN_SHOT_CARTYPE_LUCHANG.I";
				try
				{
					int __ret = _members.StaticFields.GetInt32Value(__id);
					return __ret;
				}
				finally
				{
				}
			}
			set
			{
				const string __id = "ESCREEN_SHOT_CARTYPE_LUCHANG.I";
				try
				{
					_members.StaticFields.SetValue(__id, value);
				}
				finally
				{
				}
			}
		}

		/// <summary>
		/// The ESCREEN_SHOT_MODE_* values come from Java at run time. Switch statements cannot use
		/// them as case labels, because C# case labels require constants; callers compare them with
		/// if tests instead.
		/// </summary>
		[global::Android.Runtime.Register("ESCREEN_SHOT_MODE_BACKGROUND")]
		public static int EscreenShotModeBackground
		{
			get
			{
				const string __id = "ESCREEN_SHOT_MODE_BACKGROUND.I";
				try
				{
					int __ret = _members.StaticFields.GetInt32Value(__id);
					return __ret;
				}
				finally
				{
				}
			}
			set
			{
				const string __id = "ESCREEN_SHOT_MODE_BACKGROUND.I";
				try
				{
					_members.StaticFields.SetValue(__id, value);
				}
				finally
				{
				}
			}
		}

		[global::Android.Runtime.Register("ESCREEN_SHOT_MODE_FRONT")]
		public static int EscreenShotModeFront
		{
			get
			{
				const string __id = "ESCREEN_SHOT_MODE_FRONT.I";
				try
				{
					int __ret = _members.StaticFields.GetInt32Value(__id);
					return __ret;
				}
				finally
				{
				}
			}
			set
			{
				const string __id = "ESCREEN_SHOT_MODE_FRONT.I";
				try
				{
					_members.StaticFields.SetValue(__id, value);
				}
				finally
				{
				}
			}
		}

		/// <summary>
		/// ESCREEN_SHOT_MODE_NULL is an ordinary Java int field, read through JNI like the others.
		/// Its name does not make its value null or zero.
		/// </summary>
		[global::Android.Runtime.Register("ESCREEN_SHOT_MODE_NULL")]
		public static int EscreenShotModeNull
		{
			get
			{
				const string __id = "ESCREEN_SHOT_MODE_NULL.I";
				try
				{
					int __ret = _members.StaticFields.GetInt32Value(__id);
					return __ret;
				}
				finally
				{
				}
			}
			set
			{
				const string __id = "ESCREEN_SHOT_MODE_NULL.I";
				try
				{
					_members.StaticFields.SetValue(__id, value);
				}
				finally
				{
				}
			}
		}

		/// <summary>
		/// From here on, most members are C# const. A const's number is baked into each referencing
		/// assembly when that assembly compiles, so editing a value here has no effect on callers
		/// until they are rebuilt. A const never reads or changes the Java field of the same name.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("ALLOW_CAMERA_HEAD_CHANGE")]
		public const int AllowCameraHeadChange = (int)4;

		/// <summary>
		/// The AMAPVIEW_MSG_* codes run from 0 through 4 without gaps. NAVIOVERLAY_STATE shares 4
		/// with ALLOW_CAMERA_HEAD_CHANGE above, so a bare int cannot tell you which group it came
		/// from.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("AMAPVIEW_MSG_GESTURE_MOVE")]
		public const int AmapviewMsgGestureMove = (int)0;

		[global::Android.Runtime.RegisterAttribute("AMAPVIEW_MSG_GESTURE_ROTATE")]
		public const int AmapviewMsgGestureRotate = (int)2;

		[global::Android.Runtime.RegisterAttribute("AMAPVIEW_MSG_GESTURE_SCALE")]
		public const int AmapviewMsgGestureScale = (int)1;

		[global::Android.Runtime.RegisterAttribute("AMAPVIEW_MSG_GESTURE_TILT")]
		public const int AmapviewMsgGestureTilt = (int)3;

		[global::Android.Runtime.RegisterAttribute("AMAPVIEW_MSG_NAVIOVERLAY_STATE")]
		public const int AmapviewMsgNavioverlayState = (int)4;

		/// <summary>
		/// PNG is 0 and JPG is 1, so a zero-initialized int field reads as PNG.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("AMAP_TEXTUREDATATYPE_JPG")]
		public const int AmapTexturedatatypeJpg = (int)1;

		[global::Android.Runtime.RegisterAttribute("AMAP_TEXTUREDATATYPE_PNG")]
		public const int AmapTexturedatatypePng = (int)0;

		/// <summary>
		/// The AM_CALLBACK_* codes sit at 10001 to 10003, far above every parameter code below, so
		/// they cannot be confused with those by value. They are declared alphabetically, not
		/// numerically: NEED_NEXTFRAME, at 10002, comes last.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("AM_CALLBACK_CHANGEMAPLOGO")]
		public const int AmCallbackChangemaplogo = (int)10001;

		[global::Android.Runtime.RegisterAttribute("AM_CALLBACK_INDOOR_NETWORK_ERR")]
		public const int AmCallbackIndoorNetworkErr = (int)10003;

		[global::Android.Runtime.RegisterAttribute("AM_CALLBACK_NEED_NEXTFRAME")]
		public const int AmCallbackNeedNextframe = (int)10002;

		/// <summary>
		/// The AM_PARAMETERNAME_* codes are listed alphabetically, so lines next to each other are
		/// not next to each other in number; the group spans 1001 to 5101. CACHE (2602) is part of
		/// a run from 2601 to 2604 together with ON_OFF_DBLITE, RESET_CACHE and
		/// CLEAR_OL_FILE_CACHE.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_CACHE")]
		public const int AmParameternameCache = (int)2602;

		/// <summary>
		/// Many codes in this group are repeated further down under a MAP_PARAMETERNAME_* name with
		/// the same number; for example, CLEAN_SELECTED_SUBWAY is 2014 under both prefixes. Either
		/// name compiles to the same int.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_CLEAN_SELECTED_SUBWAY")]
		public const int AmParameternameCleanSelectedSubway = (int)2014;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_CLEAR_INDOORBUILDING_DATA")]
		public const int AmParameternameClearIndoorbuildingData = (int)2019;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_CLEAR_OL_FILE_CACHE")]
		public const int AmParameternameClearOlFileCache = (int)2604;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_FBO_CONTROL")]
		public const int AmParameternameFboControl = (int)2039;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_FORCE_NAVI_LABEL")]
		public const int AmParameternameForceNaviLabel = (int)1900;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_HALF_LEVEL_ZOOM")]
		public const int AmParameternameHalfLevelZoom = (int)4001;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_MAPMODESTATE")]
		public const int AmParameternameMapmodestate = (int)2013;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_MAPVIEW_LEFT_TOP")]
		public const int AmParameternameMapviewLeftTop = (int)1100;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_MAP_HEAT")]
		public const int AmParameternameMapHeat = (int)2015;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_MAP_TEXTSCALE")]
		public const int AmParameternameMapTextscale = (int)2052;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_MAP_VALUE")]
		public const int AmParameternameMapValue = (int)2051;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_MAXFPS")]
		public const int AmParameternameMaxfps = (int)2301;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_MAX_RENDER_DURATION")]
		public const int AmParameternameMaxRenderDuration = (int)5002;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_NETWORK")]
		public const int AmParameternameNetwork = (int)5001;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_NIGHT")]
		public const int AmParameternameNight = (int)2401;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_ON_OFF_ASYN_TASK")]
		public const int AmParameternameOnOffAsynTask = (int)2501;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_ON_OFF_DBLITE")]
		public const int AmParameternameOnOffDblite = (int)2601;

		/// <summary>
		/// Most PROCESS_* codes fall between 1021 and 1027. PROCESS_REALCITY is the exception: it
		/// is 3001, next to REALCITY_3DLINEVALID (3002) and REALCITY_ANIMATE (3003).
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_PROCESS_3DOBJECT")]
		public const int AmParameternameProcess3dobject = (int)1022;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_PROCESS_BUILDING")]
		public const int AmParameternameProcessBuilding = (int)1021;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_PROCESS_GUIDE")]
		public const int AmParameternameProcessGuide = (int)1027;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_PROCESS_INDOOR")]
		public const int AmParameternameProcessIndoor = (int)1026;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_PROCESS_LABEL")]
		public const int AmParameternameProcessLabel = (int)1024;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_PROCESS_MAP")]
		public const int AmParameternameProcessMap = (int)1025;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_PROCESS_REALCITY")]
		public const int AmParameternameProcessRealcity = (int)3001;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_PROCESS_ROADARROW")]
		public const int AmParameternameProcessRoadarrow = (int)1023;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_RASTER_ENABLE")]
		public const int AmParameternameRasterEnable = (int)1011;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_REALCITY_3DLINEVALID")]
		public const int AmParameternameRealcity3dlinevalid = (int)3002;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_REALCITY_ANIMATE")]
		public const int AmParameternameRealcityAnimate = (int)3003;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_RENDER_COMPLETE")]
		public const int AmParameternameRenderComplete = (int)2801;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_RESET_CACHE")]
		public const int AmParameternameResetCache = (int)2603;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_RESTORED_MAPMODESTATE")]
		public const int AmParameternameRestoredMapmodestate = (int)2053;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_SCENIC_WIDGET_FILTER_INDEX")]
		public const int AmParameternameScenicWidgetFilterIndex = (int)1028;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_SCENIC_WIDGET_ICON_CONTER")]
		public const int AmParameternameScenicWidgetIconConter = (int)1029;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_SETCOLORBLINDSTATUS")]
		public const int AmParameternameSetcolorblindstatus = (int)2035;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_SETISSTIMAP")]
		public const int AmParameternameSetisstimap = (int)2012;

		/// <summary>
		/// 2033 is also the value of MAP_PARAMETERNAME_BUILD_COLLISION_IN_SIGHTLINE, which has a
		/// different suffix. C# rejects a switch that has case labels for both, and an equality
		/// test cannot tell which of the two a caller meant.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_SETTRAFFICTEXTURE")]
		public const int AmParameternameSettraffictexture = (int)2033;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_SHOW_BUILDING_ANIMATION_ALPHA")]
		public const int AmParameternameShowBuildingAnimationAlpha = (int)2054;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_SHOW_BUILDING_MARK")]
		public const int AmParameternameShowBuildingMark = (int)2017;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_SHOW_BUILDING_NORMAL")]
		public const int AmParameternameShowBuildingNormal = (int)2016;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_SHOW_BUILDING_POI")]
		public const int AmParameternameShowBuildingPoi = (int)2018;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_SHOW_BUILDING_TEXTURE")]
		public const int AmParameternameShowBuildingTexture = (int)2034;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_SHOW_CONTENT")]
		public const int AmParameternameShowContent = (int)2702;

		/// <summary>
		/// SHOW_OPENLAYER (2020) has the same number as MAP_PARAMETERNAME_OPENLAYER further down,
		/// even though the suffixes differ.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_SHOW_OPENLAYER")]
		public const int AmParameternameShowOpenlayer = (int)2020;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_SHOW_OPTION")]
		public const int AmParameternameShowOption = (int)2701;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_SHOW_POI_FILTER")]
		public const int AmParameternameShowPoiFilter = (int)5101;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_SHOW_SIMPLE3D")]
		public const int AmParameternameShowSimple3d = (int)2036;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_SIMPLE3D_HEIGHT")]
		public const int AmParameternameSimple3dHeight = (int)2037;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_TEXTURE_ICON_INFO")]
		public const int AmParameternameTextureIconInfo = (int)2021;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_TEXT_GL_UNIT")]
		public const int AmParameternameTextGlUnit = (int)2056;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_TRAFFIC_REFRESH")]
		public const int AmParameternameTrafficRefresh = (int)2038;

		[global::Android.Runtime.RegisterAttribute("AM_PARAMETERNAME_VBO_ENABLE")]
		public const int AmParameternameVboEnable = (int)1001;

		/// <summary>
		/// The three ANIMATION_*_TIME values are ordered NORMAL 250, FLUENT 500, MOVE 800. FLUENT
		/// is exactly twice NORMAL.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("ANIMATION_FLUENT_TIME")]
		public const int AnimationFluentTime = (int)500;

		[global::Android.Runtime.RegisterAttribute("ANIMATION_MOVE_TIME")]
		public const int AnimationMoveTime = (int)800;

		[global::Android.Runtime.RegisterAttribute("ANIMATION_NORMAL_TIME")]
		public const int AnimationNormalTime = (int)250;

		/// <summary>
		/// ANIMATION_TICK_COUNT (10) is declared apart from the other tick counts further down:
		/// NORMAL 2, LONG 6 and LONG_LONG 30.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("ANIMATION_TICK_COUNT")]
		public const int AnimationTickCount = (int)10;

		/// <summary>
		/// Apart from ALL, the AN_MAP_CONTENT_SHOW_* values are distinct powers of two from 1 to
		/// 2048, so combining them with bitwise OR never overlaps. ALL is -1, which has every bit
		/// set in two's complement, so ALL &amp; flag equals flag for each of them.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("AN_MAP_CONTENT_SHOW_ALL")]
		public const int AnMapContentShowAll = (int)-1;

		[global::Android.Runtime.RegisterAttribute("AN_MAP_CONTENT_SHOW_BUILDING")]
		public const int AnMapContentShowBuilding = (int)2;

		[global::Android.Runtime.RegisterAttribute("AN_MAP_CONTENT_SHOW_GUIDE")]
		public const int AnMapContentShowGuide = (int)256;

		[global::Android.Runtime.RegisterAttribute("AN_MAP_CONTENT_SHOW_HEAT")]
		public const int AnMapContentShowHeat = (int)512;

		[global::Android.Runtime.RegisterAttribute("AN_MAP_CONTENT_SHOW_INDOOR")]
		public const int AnMapContentShowIndoor = (int)64;

		[global::Android.Runtime.RegisterAttribute("AN_MAP_CONTENT_SHOW_OPENLAYER")]
		public const int AnMapContentShowOpenlayer = (int)128;

		[global::Android.Runtime.RegisterAttribute("AN_MAP_CONTENT_SHOW_POI")]
		public const int AnMapContentShowPoi = (int)32;

		[global::Android.Runtime.RegisterAttribute("AN_MAP_CONTENT_SHOW_REALCITY")]
		public const int AnMapContentShowRealcity = (int)1024;

		[global::Android.Runtime.RegisterAttribute("AN_MAP_CONTENT_SHOW_REGION")]
		public const int AnMapContentShowRegion = (int)16;

		/// <summary>
		/// Worked example: ROAD | SATELLITE | POI is 1 | 4 | 32 = 37. Then 37 &amp; TMC (8) is 0,
		/// so TMC is not in that set, while 37 &amp; SATELLITE is 4, so SATELLITE is.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("AN_MAP_CONTENT_SHOW_ROAD")]
		public const int AnMapContentShowRoad = (int)1;

		[global::Android.Runtime.RegisterAttribute("AN_MAP_CONTENT_SHOW_SATELLITE")]
		public const int AnMapContentShowSatellite = (int)4;

		[global::Android.Runtime.RegisterAttribute("AN_MAP_CONTENT_SHOW_TMC")]
		public const int AnMapContentShowTmc = (int)8;

		[global::Android.Runtime.RegisterAttribute("AN_MAP_CONTENT_SHOW_VECTORMODEL")]
		public const int AnMapContentShowVectormodel = (int)2048;

		/// <summary>
		/// The EAMAPOVERLAY_DRAW* values are 0, 1 and 2, with DRAWDEFAULT at 0. An unassigned int
		/// field therefore matches the default.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("EAMAPOVERLAY_DRAWAFTERLABELS")]
		public const int EamapoverlayDrawafterlabels = (int)2;

		[global::Android.Runtime.RegisterAttribute("EAMAPOVERLAY_DRAWBEFORELABELS")]
		public const int EamapoverlayDrawbeforelabels = (int)1;

		[global::Android.Runtime.RegisterAttribute("EAMAPOVERLAY_DRAWDEFAULT")]
		public const int EamapoverlayDrawdefault = (int)0;

		/// <summary>
		/// The gesture center type follows the same pattern: DEFAULT is 0 and SCREEN_CENTER is 1.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("EA_MAP_GESTURE_CENTER_TYPE_DEFAULT")]
		public const int EaMapGestureCenterTypeDefault = (int)0;

		[global::Android.Runtime.RegisterAttribute("EA_MAP_GESTURE_CENTER_TYPE_SCREEN_CENTER")]
		public const int EaMapGestureCenterTypeScreenCenter = (int)1;

		/// <summary>
		/// The EA_MAP_GESTURE_STATE_* values use each integer from 0 through 6 exactly once, with
		/// POSSIBLE at 0. A zero-initialized state therefore reads as POSSIBLE.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("EA_MAP_GESTURE_STATE_BEGAN")]
		public const int EaMapGestureStateBegan = (int)1;

		[global::Android.Runtime.RegisterAttribute("EA_MAP_GESTURE_STATE_CANCELLED")]
		public const int EaMapGestureStateCancelled = (int)4;

		[global::Android.Runtime.RegisterAttribute("EA_MAP_GESTURE_STATE_CHANGED")]
		public const int EaMapGestureStateChanged = (int)2;

		[global::Android.Runtime.RegisterAttribute("EA_MAP_GESTURE_STATE_ENDED")]
		public const int EaMapGestureStateEnded = (int)3;

		[global::Android.Runtime.RegisterAttribute("EA_MAP_GESTURE_STATE_FAILED")]
		public const int EaMapGestureStateFailed = (int)5;

		[global::Android.Runtime.RegisterAttribute("EA_MAP_GESTURE_STATE_POSSIBLE")]
		public const int EaMapGestureStatePossible = (int)0;

		[global::Android.Runtime.RegisterAttribute("EA_MAP_GESTURE_STATE_RECOGNIZED")]
		public const int EaMapGestureStateRecognized = (int)6;

		/// <summary>
		/// The EA_MAP_GESTURE_TYPE_* values use each integer from 1 through 9 exactly once. None of
		/// them is 0, so an unset int matches no gesture type in this group.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("EA_MAP_GESTURE_TYPE_CAMERA_HEADER")]
		public const int EaMapGestureTypeCameraHeader = (int)6;

		[global::Android.Runtime.RegisterAttribute("EA_MAP_GESTURE_TYPE_LONG_PRESS")]
		public const int EaMapGestureTypeLongPress = (int)7;

		[global::Android.Runtime.RegisterAttribute("EA_MAP_GESTURE_TYPE_MOVE")]
		public const int EaMapGestureTypeMove = (int)3;

		[global::Android.Runtime.RegisterAttribute("EA_MAP_GESTURE_TYPE_PINCH_ZOOM")]
		public const int EaMapGestureTypePinchZoom = (int)4;

		[global::Android.Runtime.RegisterAttribute("EA_MAP_GESTURE_TYPE_ROTATION")]
		public const int EaMapGestureTypeRotation = (int)5;

		[global::Android.Runtime.RegisterAttribute("EA_MAP_GESTURE_TYPE_SINGLE_TAP")]
		public const int EaMapGestureTypeSingleTap = (int)8;

		[global::Android.Runtime.RegisterAttribute("EA_MAP_GESTURE_TYPE_SINGLE_ZOOM")]
		public const int EaMapGestureTypeSingleZoom = (int)9;

		[global::Android.Runtime.RegisterAttribute("EA_MAP_GESTURE_TYPE_TAP_ZOOM_IN")]
		public const int EaMapGestureTypeTapZoomIn = (int)1;

		[global::Android.Runtime.RegisterAttribute("EA_MAP_GESTURE_TYPE_TAP_ZOOM_OUT")]
		public const int EaMapGestureTypeTapZoomOut = (int)2;

		/// <summary>
		/// The small codes ALLOW_CAMERA_HEAD_CHANGE, ENABLE_CLEAR_FOCUS, HAS_USER_SET_LEFTTOP, the
		/// IS_* integers, NEED_CANCEL_SINGLE_TAP and SINGLE_FINGER_ZOOM all differ from one another
		/// and lie between 1 and 24. They are not powers of two, so OR-ing two of them can produce
		/// a third: IS_3D_MAP_MODE | IS_NORMAL_TRAFFIC is 1 | 2 = 3, which equals
		/// IS_COLORBLIND_TRAFFIC.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("ENABLE_CLEAR_FOCUS")]
		public const int EnableClearFocus = (int)18;

		/// <summary>
		/// E_DISPLAY_DEFAULT is read from Java at run time as an int. GL_DISPLAY_DEFAULT, just
		/// below, is a fixed long compiled into callers; the two are separate members.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("E_DISPLAY_DEFAULT")]
		public static int EDisplayDefault
		{
			get
			{
				const string __id = "E_DISPLAY_DEFAULT.I";
				try
				{
					int __ret = _members.StaticFields.GetInt32Value(__id);
					return __ret;
				}
				finally
				{
				}
			}
			set
			{
				const string __id = "E_DISPLAY_DEFAULT.I";
				try
				{
					_members.StaticFields.SetValue(__id, value);
				}
				finally
				{
				}
			}
		}

		/// <summary>
		/// This is declared long to match a 64-bit value. The unchecked cast of -1L to long changes
		/// nothing. The value has every bit set rather than being 0, so a zero-initialized long
		/// never equals it.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("GL_DISPLAY_DEFAULT")]
		public const long GlDisplayDefault = unchecked((long)-1L);

		[global::Android.Runtime.RegisterAttribute("HAS_USER_SET_LEFTTOP")]
		public const int HasUserSetLefttop = (int)16;

		[global::Android.Runtime.RegisterAttribute("IS_3D_MAP_MODE")]
		public const int Is3dMapMode = (int)1;

		[global::Android.Runtime.RegisterAttribute("IS_COLORBLIND_TRAFFIC")]
		public const int IsColorblindTraffic = (int)3;

		[global::Android.Runtime.RegisterAttribute("IS_LOCK_HOVER")]
		public const int IsLockHover = (int)20;

		[global::Android.Runtime.RegisterAttribute("IS_LOCK_ROTATE")]
		public const int IsLockRotate = (int)7;

		[global::Android.Runtime.RegisterAttribute("IS_NORMAL_TRAFFIC")]
		public const int IsNormalTraffic = (int)2;

		[global::Android.Runtime.RegisterAttribute("IS_SHOW_BUILD_LAND")]
		public const int IsShowBuildLand = (int)23;

		[global::Android.Runtime.RegisterAttribute("IS_SHOW_BUILD_MODEL")]
		public const int IsShowBuildModel = (int)19;

		[global::Android.Runtime.RegisterAttribute("IS_SHOW_BUILD_NORMAL")]
		public const int IsShowBuildNormal = (int)24;

		[global::Android.Runtime.RegisterAttribute("IS_SHOW_BUILD_TEXTURE")]
		public const int IsShowBuildTexture = (int)13;

		[global::Android.Runtime.RegisterAttribute("IS_SHOW_LABEL")]
		public const int IsShowLabel = (int)22;

		[global::Android.Runtime.RegisterAttribute("IS_SIMPLE3D_ON")]
		public const int IsSimple3dOn = (int)21;

		[global::Android.Runtime.RegisterAttribute("IS_TRAFFIC_ON")]
		public const int IsTrafficOn = (int)17;

		/// <summary>
		/// These bool constants are false at compile time. When a caller writes if
		/// (IsUseBackMapCapture), the C# compiler treats the block as unreachable and leaves it out
		/// of that caller. The Java field's run-time value has no effect on such branches.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("IS_USE_BACK_MAP_CAPTURE")]
		public const bool IsUseBackMapCapture = (bool)false;

		[global::Android.Runtime.RegisterAttribute("IS_USE_FRONT_MAP_CAPTURE")]
		public const bool IsUseFrontMapCapture = (bool)false;

		[global::Android.Runtime.RegisterAttribute("IS_USE_IN_AUTO")]
		public const bool IsUseInAuto = (bool)false;

		[global::Android.Runtime.RegisterAttribute("LOG_NAVI_STATE")]
		public static bool LogNaviState
		{
			get
			{
				const string __id = "LOG_NAVI_STATE.Z";
				try
				{
					bool __ret = _members.StaticFields.GetBooleanValue(__id);
					return __ret;
				}
				finally
				{
				}
			}
			set
			{
				const string __id = "LOG_NAVI_STATE.Z";
				try
				{
					// The bool is written straight into the Java static, so Java code reading
					// LOG_NAVI_STATE sees the change from then on.
					_members.StaticFields.SetValue(__id, value);
				}
				finally
				{
				}
			}
		}

		/// <summary>
		/// LONG_LONG_TICK_COUNT (30) is five times LONG_TICK_COUNT (6) and fifteen times
		/// NORMAL_TICK_COUNT (2).
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("LONG_LONG_TICK_COUNT")]
		public const int LongLongTickCount = (int)30;

		[global::Android.Runtime.RegisterAttribute("LONG_TICK_COUNT")]
		public const int LongTickCount = (int)6;

		/// <summary>
		/// The MAPRENDER_* codes run from 1 through 13, except 10. The value 10 appears further
		/// down as MAP_RENDER_RCTFRAMEMOVE, with an extra underscore in the prefix.
		/// CAN_STOP_AND_FULLSCREEN_RENDEROVER is 999, well outside that run.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("MAPRENDER_BASEMAPBEGIN")]
		public const int MaprenderBasemapbegin = (int)3;

		[global::Android.Runtime.RegisterAttribute("MAPRENDER_BUILDINGBEGIN")]
		public const int MaprenderBuildingbegin = (int)4;

		[global::Android.Runtime.RegisterAttribute("MAPRENDER_CAN_STOP_AND_FULLSCREEN_RENDEROVER")]
		public const int MaprenderCanStopAndFullscreenRenderover = (int)999;

		[global::Android.Runtime.RegisterAttribute("MAPRENDER_ENTER")]
		public const int MaprenderEnter = (int)2;

		[global::Android.Runtime.RegisterAttribute("MAPRENDER_GRID_CAN_FILL")]
		public const int MaprenderGridCanFill = (int)11;

		[global::Android.Runtime.RegisterAttribute("MAPRENDER_LABELSBEGIN")]
		public const int MaprenderLabelsbegin = (int)5;

		[global::Android.Runtime.RegisterAttribute("MAPRENDER_LABELSEND")]
		public const int MaprenderLabelsend = (int)6;

		[global::Android.Runtime.RegisterAttribute("MAPRENDER_NOMORENEEDRENDER")]
		public const int MaprenderNomoreneedrender = (int)8;

		[global::Android.Runtime.RegisterAttribute("MAPRENDER_ORTHOPROJECTION")]
		public const int MaprenderOrthoprojection = (int)9;

		[global::Android.Runtime.RegisterAttribute("MAPRENDER_PREPARE")]
		public const int MaprenderPrepare = (int)1;

		[global::Android.Runtime.RegisterAttribute("MAPRENDER_REALCITY_EXIT")]
		public const int MaprenderRealcityExit = (int)12;

		[global::Android.Runtime.RegisterAttribute("MAPRENDER_RENDERCOMPLETE")]
		public const int MaprenderRendercomplete = (int)13;

		[global::Android.Runtime.RegisterAttribute("MAPRENDER_RENDEROVER")]
		public const int MaprenderRenderover = (int)7;

		/// <summary>
		/// The MAPVIEW_MODE_* values are 0, 1 and 2, with NORAML (spelled as declared) at 0.
		/// MAPVIEW_TIME_* reuse 0 and 1, so a mode and a time cannot be told apart by value.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("MAPVIEW_MODE_BUS")]
		public const int MapviewModeBus = (int)2;

		[global::Android.Runtime.RegisterAttribute("MAPVIEW_MODE_NORAML")]
		public const int MapviewModeNoraml = (int)0;

		[global::Android.Runtime.RegisterAttribute("MAPVIEW_MODE_SATELLITE")]
		public const int MapviewModeSatellite = (int)1;

		/// <summary>
		/// The MAPVIEW_STATE_* values use every integer from 0 through 15 exactly once across the
		/// preview, navi and camera names. A value outside 0 to 15 matches none of them.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("MAPVIEW_STATE_CAMERA_FESTIVAL_SKIN")]
		public const int MapviewStateCameraFestivalSkin = (int)9;

		[global::Android.Runtime.RegisterAttribute("MAPVIEW_STATE_CAMERA_OPENLAYER")]
		public const int MapviewStateCameraOpenlayer = (int)8;

		[global::Android.Runtime.RegisterAttribute("MAPVIEW_STATE_CAMERA_PHOTO")]
		public const int MapviewStateCameraPhoto = (int)7;

		[global::Android.Runtime.RegisterAttribute("MAPVIEW_STATE_CAMERA_SEARCH")]
		public const int MapviewStateCameraSearch = (int)10;

		[global::Android.Runtime.RegisterAttribute("MAPVIEW_STATE_NAVI_BUS")]
		public const int MapviewStateNaviBus = (int)5;

		[global::Android.Runtime.RegisterAttribute("MAPVIEW_STATE_NAVI_CAR")]
		public const int MapviewStateNaviCar = (int)4;

		[global::Android.Runtime.RegisterAttribute("MAPVIEW_STATE_NAVI_FOOT")]
		public const int MapviewStateNaviFoot = (int)6;

		[global::Android.Runtime.RegisterAttribute("MAPVIEW_STATE_NAVI_RIDE")]
		public const int MapviewStateNaviRide = (int)12;

		[global::Android.Runtime.RegisterAttribute("MAPVIEW_STATE_NAVI_TRUCK")]
		public const int MapviewStateNaviTruck = (int)15;

		[global::Android.Runtime.RegisterAttribute("MAPVIEW_STATE_NORMAL")]
		public const int MapviewStateNormal = (int)0;

		[global::Android.Runtime.RegisterAttribute("MAPVIEW_STATE_PREVIEW_BUS")]
		public const int MapviewStatePreviewBus = (int)2;

		[global::Android.Runtime.RegisterAttribute("MAPVIEW_STATE_PREVIEW_CAR")]
		public const int MapviewStatePreviewCar = (int)1;

		[global::Android.Runtime.RegisterAttribute("MAPVIEW_STATE_PREVIEW_FOOT")]
		public const int MapviewStatePreviewFoot = (int)3;

		[global::Android.Runtime.RegisterAttribute("MAPVIEW_STATE_PREVIEW_RIDE")]
		public const int MapviewStatePreviewRide = (int)11;

		[global::Android.Runtime.RegisterAttribute("MAPVIEW_STATE_PREVIEW_TAKETAXI")]
		public const int MapviewStatePreviewTaketaxi = (int)13;

		[global::Android.Runtime.RegisterAttribute("MAPVIEW_STATE_PREVIEW_TRUCK")]
		public const int MapviewStatePreviewTruck = (int)14;

		[global::Android.Runtime.RegisterAttribute("MAPVIEW_TIME_DAY")]
		public const int MapviewTimeDay = (int)0;

		[global::Android.Runtime.RegisterAttribute("MAPVIEW_TIME_NIGHT")]
		public const int MapviewTimeNight = (int)1;

		/// <summary>
		/// Most MAP_PARAMETERNAME_* values equal an AM_PARAMETERNAME_* value with the same suffix.
		/// A few numbers appear only under this prefix: TRAFFIC 2010, SATELLITE 2011,
		/// CLEAR_INDOORBUILDING_LAST 2022, POLYGON_FILL_CONTROL 2055 and SCENIC 1030.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_BUILD_COLLISION_IN_SIGHTLINE")]
		public const int MapParameternameBuildCollisionInSightline = (int)2033;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_CLEAN_SELECTED_SUBWAY")]
		public const int MapParameternameCleanSelectedSubway = (int)2014;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_CLEAR_INDOORBUILDING_DATA")]
		public const int MapParameternameClearIndoorbuildingData = (int)2019;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_CLEAR_INDOORBUILDING_LAST")]
		public const int MapParameternameClearIndoorbuildingLast = (int)2022;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_FBO_CONTROL")]
		public const int MapParameternameFboControl = (int)2039;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_FORCE_NAVI_LABEL")]
		public const int MapParameternameForceNaviLabel = (int)1900;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_MAPVIEW_LEFT_TOP")]
		public const int MapParameternameMapviewLeftTop = (int)1100;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_MAP_HEAT")]
		public const int MapParameternameMapHeat = (int)2015;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_MAP_TEXTSCALE")]
		public const int MapParameternameMapTextscale = (int)2052;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_MAP_VALUE")]
		public const int MapParameternameMapValue = (int)2051;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_OPENLAYER")]
		public const int MapParameternameOpenlayer = (int)2020;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_POLYGON_FILL_CONTROL")]
		public const int MapParameternamePolygonFillControl = (int)2055;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_PROCESS_3DOBJECT")]
		public const int MapParameternameProcess3dobject = (int)1022;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_PROCESS_BUILDING")]
		public const int MapParameternameProcessBuilding = (int)1021;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_PROCESS_GUIDE")]
		public const int MapParameternameProcessGuide = (int)1027;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_PROCESS_INDOOR")]
		public const int MapParameternameProcessIndoor = (int)1026;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_PROCESS_LABEL")]
		public const int MapParameternameProcessLabel = (int)1024;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_PROCESS_ROADARROW")]
		public const int MapParameternameProcessRoadarrow = (int)1023;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_RESTORED_MAPMODESTATE")]
		public const int MapParameternameRestoredMapmodestate = (int)2053;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_SATELLITE")]
		public const int MapParameternameSatellite = (int)2011;

		/// <summary>
		/// SCENIC (1030) follows directly after the two SCENIC_WIDGET codes, 1028 and 1029.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_SCENIC")]
		public const int MapParameternameScenic = (int)1030;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_SCENIC_WIDGET_FILTER_INDEX")]
		public const int MapParameternameScenicWidgetFilterIndex = (int)1028;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_SCENIC_WIDGET_ICON_CONTER")]
		public const int MapParameternameScenicWidgetIconConter = (int)1029;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_SHOW_BUILDING_ANIMATION_ALPHA")]
		public const int MapParameternameShowBuildingAnimationAlpha = (int)2054;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_SHOW_BUILDING_NORMAL")]
		public const int MapParameternameShowBuildingNormal = (int)2016;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_SHOW_BUILDING_POI")]
		public const int MapParameternameShowBuildingPoi = (int)2018;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_SHOW_BUILDING_TEXTURE")]
		public const int MapParameternameShowBuildingTexture = (int)2034;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_SHOW_SIMPLE3D")]
		public const int MapParameternameShowSimple3d = (int)2036;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_SIMPLE3D_HEIGHT")]
		public const int MapParameternameSimple3dHeight = (int)2037;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_TEXTURE_ICON_INFO")]
		public const int MapParameternameTextureIconInfo = (int)2021;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_TRAFFIC")]
		public const int MapParameternameTraffic = (int)2010;

		[global::Android.Runtime.RegisterAttribute("MAP_PARAMETERNAME_TRAFFIC_REFRESH")]
		public const int MapParameternameTrafficRefresh = (int)2038;

		[global::Android.Runtime.RegisterAttribute("MAP_RENDER_RCTFRAMEMOVE")]
		public const int MapRenderRctframemove = (int)10;

		/// <summary>
		/// MAX_FARCLIPANGLE_CAMERAHEADERANGLE (40) is exactly half of MAX_CAMERA_HEADER_DEGREE
		/// (80). No code in this class relates or checks the two.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("MAX_CAMERA_HEADER_DEGREE")]
		public const int MaxCameraHeaderDegree = (int)80;

		[global::Android.Runtime.RegisterAttribute("MAX_FARCLIPANGLE_CAMERAHEADERANGLE")]
		public const int MaxFarclipangleCameraheaderangle = (int)40;

		/// <summary>
		/// MIN_ZOOM (3) and MAX_ZOOM (20) bound an inclusive integer range of 18 levels. This class
		/// only declares the bounds and does not clamp anything to them.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("MAX_ZOOM")]
		public const int MaxZoom = (int)20;

		[global::Android.Runtime.RegisterAttribute("MIN_ZOOM")]
		public const int MinZoom = (int)3;

		[global::Android.Runtime.RegisterAttribute("NEED_CANCEL_SINGLE_TAP")]
		public const int NeedCancelSingleTap = (int)6;

		[global::Android.Runtime.RegisterAttribute("NORMAL_TICK_COUNT")]
		public const int NormalTickCount = (int)2;

		/// <summary>
		/// Every RENDER_FPS_* frame rate except RENDER_FPS_MAX is read from Java at run time, so
		/// either side can change it between reads. RENDER_FPS_MAX is fixed at 60 in callers.
		/// Nothing here keeps the run-time rates at or below 60.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("RENDER_FPS_ANIMATION")]
		public static int RenderFpsAnimation
		{
			get
			{
				const string __id = "RENDER_FPS_ANIMATION.I";
				try
				{
					int __ret = _members.StaticFields.GetInt32Value(__id);
					return __ret;
				}
				finally
				{
				}
			}
			set
			{
				const string __id = "RENDER_FPS_ANIMATION.I";
				try
				{
					_members.StaticFields.SetValue(__id, value);
				}
				finally
				{
				}
			}
		}

		[global::Android.Runtime.RegisterAttribute("RENDER_FPS_ANIMATION_WATERWAVE")]
		public static int RenderFpsAnimationWaterwave
		{
			get
			{
				const string __id = "RENDER_FPS_ANIMATION_WATERWAVE.I";
				try
				{
					int __ret = _members.StaticFields.GetInt32Value(__id);
					return __ret;
				}
				finally
				{
				}
			}
			set
			{
				const string __id = "RENDER_FPS_ANIMATION_WATERWAVE.I";
				try
				{
					_members.StaticFields.SetValue(__id, value);
				}
				finally
				{
				}
			}
		}

		[global::Android.Runtime.RegisterAttribute("RENDER_FPS_GESTURE_ACTION")]
		public static int RenderFpsGestureAction
		{
			get
			{
				const string __id = "RENDER_FPS_GESTURE_ACTION.I";
				try
				{
					int __ret = _members.StaticFields.GetInt32Value(__id);
					return __ret;
				}
				finally
				{
				}
			}
			set
			{
				const string __id = "RENDER_FPS_GESTURE_ACTION.I";
				try
				{
					_members.StaticFields.SetValue(__id, value);
				}
				finally
				{
				}
			}
		}

		/// <summary>
		/// Being const, this value is unaffected by the Java field of the same name. Compare it
		/// with the run-time rates only after reading those properties.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("RENDER_FPS_MAX")]
		public const int RenderFpsMax = (int)60;

		[global::Android.Runtime.RegisterAttribute("RENDER_FPS_NAVI")]
		public static int RenderFpsNavi
		{
			get
			{
				const string __id = "RENDER_FPS_NAVI.I";
				try
				{
					int __ret = _members.StaticFields.GetInt32Value(__id);
					return __ret;
				}
				finally
				{
				}
			}
			set
			{
				const string __id = "RENDER_FPS_NAVI.I";
				try
				{
					_members.StaticFields.SetValue(__id, value);
				}
				finally
				{
				}
			}
		}

		[global::Android.Runtime.RegisterAttribute("RENDER_FPS_NORMAL")]
		public static int RenderFpsNormal
		{
			get
			{
				const string __id = "RENDER_FPS_NORMAL.I";
				try
				{
					int __ret = _members.StaticFields.GetInt32Value(__id);
					return __ret;
				}
				finally
				{
				}
			}
			set
			{
				const string __id = "RENDER_FPS_NORMAL.I";
				try
				{
					_members.StaticFields.SetValue(__id, value);
				}
				finally
				{
				}
			}
		}

		/// <summary>
		/// This ratio is a Java int read at run time. The setter passes any int through unchanged,
		/// including negative values or values above a percentage range.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("SCREEN_SHOT_BITMAP_COMPRESS_RATIO")]
		public static int ScreenShotBitmapCompressRatio
		{
			get
			{
				const string __id = "SCREEN_SHOT_BITMAP_COMPRESS_RATIO.I";
				try
				{
					int __ret = _members.StaticFields.GetInt32Value(__id);
					return __ret;
				}
				finally
				{
				}
			}
			set
			{
				const string __id = "SCREEN_SHOT_BITMAP_COMPRESS_RATIO.I";
				try
				{
					_members.StaticFields.SetValue(__id, value);
				}
				finally
				{
				}
			}
		}

		/// <summary>
		/// SINGLE_FINGER_ZOOM (5) has the same number as EA_MAP_GESTURE_STATE_FAILED, so compare it
		/// only within its own group.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("SINGLE_FINGER_ZOOM")]
		public const int SingleFingerZoom = (int)5;

		/// <summary>
		/// TEXTURE_BOARD_ICON (20) equals IS_LOCK_HOVER, and TEXTURE_TOP_COVER (16) equals
		/// HAS_USER_SET_LEFTTOP. These two pairs collide in value even though their names belong to
		/// different groups.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("TEXTURE_BOARD_ICON")]
		public const int TextureBoardIcon = (int)20;

		[global::Android.Runtime.RegisterAttribute("TEXTURE_TOP_COVER")]
		public const int TextureTopCover = (int)16;

		/// <summary>
		/// TMC_REFRESH_TIMELIMIT is 5000, ten times ANIMATION_FLUENT_TIME.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("TMC_REFRESH_TIMELIMIT")]
		public const int TmcRefreshTimelimit = (int)5000;

		/// <summary>
		/// This is true at compile time, so a caller's else branch on it is unreachable and is left
		/// out of that caller, the mirror case of the false constants above.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("USE_SCALE_ROATE_INTERIAL_GESTURE")]
		public const bool UseScaleRoateInterialGesture = (bool)true;

		/// <summary>
		/// Returns the JNI handle of the Java class held by _members. The new modifier hides the
		/// inherited member of the same name, so code compiled against this type gets this class
		/// rather than the base class.
		/// </summary>
		internal static new IntPtr class_ref
		{
			get
			{
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers
		{
			// Returning the static _members makes the base Java.Lang.Object machinery resolve its
			// member calls against this Java class instead of java/lang/Object.
			get
			{
				return _members;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType both derive from the same _members, so the class handle
		/// and the managed type reported to the binding runtime always describe the same pair.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass
		{
			get
			{
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType
		{
			get
			{
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps an existing Java object handle instead of creating a new one. transfer decides
		/// whether this peer takes over the reference. No Java constructor runs on this path.
		/// </summary>
		protected GLMapStaticValue(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Passing IntPtr.Zero to the base constructor leaves the Java object uncreated, so the
		/// body below can build it.
		/// </summary>
		[global::Android.Runtime.Register(".ctor", "()V", "")]
		public unsafe GLMapStaticValue() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle here means a Java peer is already attached to this instance.
			// Creating another would pair two Java objects with one managed object, so the
			// constructor returns early.
			if (Handle != IntPtr.Zero)
				return;

			try
			{
				// ()V is the JNI signature of the no-argument Java constructor. GetType() passes
				// the run-time type, which may be a subclass, so allocation is done for that type
				// rather than always for GLMapStaticValue.
				var __o = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
				// TransferLocalRef hands ownership of the new local reference to this peer. The
				// handle must be set before FinishCreateInstance, because that call runs the Java
				// constructor on this.
				SetHandle(__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance("()V", this, null);
			}
			finally
			{
			}
		}

		/// <summary>
		/// This is created once by the static initializer, before any member above can use it. The
		/// class name string must match the Register attribute on the class, because properties,
		/// constructors and overrides all resolve through this one object.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers("com/renlera/base/amap/mapcore/tools/GLMapStaticValue", typeof(GLMapStaticValue));
	}
}
