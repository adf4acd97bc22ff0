#pragma warning disable 1591

namespace ZenleLin_Controller_Droid {
	
	
	/// <summary>
	///  Helper class that provides access to all compiled resources in the project.
	/// This class can be used to access things like images and string tables, and to
	///  identify GUI elements from XML documents.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		public class Animation {
			
			// aapt resource value: 0x7f050000
			public const int anim_spinner = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int brightness_seek_bar_animation = 2131034113;
			
			// aapt resource value: 0x7f050002
			public const int button_wheel_animation = 2131034114;
			
			// aapt resource value: 0x7f050003
			public const int button_white_animation = 2131034115;
			
			// aapt resource value: 0x7f050004
			public const int colour_seek_bar_animation = 2131034116;
			
			// aapt resource value: 0x7f050005
			public const int slide_in_animation_bottom = 2131034117;
			
			// aapt resource value: 0x7f050006
			public const int slide_in_animation_top = 2131034118;
			
			// aapt resource value: 0x7f050007
			public const int slide_out_animation_bottom = 2131034119;
			
			// aapt resource value: 0x7f050008
			public const int slide_out_animation_top = 2131034120;
			
			// aapt resource value: 0x7f050009
			public const int transition_fadeoutdown = 2131034121;
			
			// aapt resource value: 0x7f05000a
			public const int transition_fadeoutup = 2131034122;
			
			static Animation() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation() {
			}
		}
		
		public class Attribute {
			
			// aapt resource value: 0x7f010000
			public const int ButtonWheel = 2130771968;
			
			// aapt resource value: 0x7f010001
			public const int SeekArcStyle = 2130771969;
			
			// aapt resource value: 0x7f010002
			public const int SleepTimer_style = 2130771970;
			
			// aapt resource value: 0x7f010003
			public const int arcColor = 2130771971;
			
			// aapt resource value: 0x7f010004
			public const int clockwise = 2130771972;
			
			// aapt resource value: 0x7f010005
			public const int enabled = 2130771973;
			
			// aapt resource value: 0x7f010006
			public const int gradientEnabled = 2130771974;
			
			// aapt resource value: 0x7f010007
			public const int max = 2130771975;
			
			// aapt resource value: 0x7f010008
			public const int progress = 2130771976;
			
			// aapt resource value: 0x7f010009
			public const int progressColor = 2130771977;
			
			// aapt resource value: 0x7f01000a
			public const int progressEnabled = 2130771978;
			
			// aapt resource value: 0x7f01000b
			public const int rotation = 2130771979;
			
			// aapt resource value: 0x7f01000c
			public const int roundedEdges = 2130771980;
			
			// aapt resource value: 0x7f01000d
			public const int startAngle = 2130771981;
			
			// aapt resource value: 0x7f01000e
			public const int sweepAngle = 2130771982;
			
			// aapt resource value: 0x7f01000f
			public const int touchInside = 2130771983;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Color {
			
			// aapt resource value: 0x7f080000
			public const int GreenColor = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int RedColor = 2131230721;
			
			// aapt resource value: 0x7f080002
			public const int arc_ProgressGray = 2131230722;
			
			// aapt resource value: 0x7f080003
			public const int arc_bgGray = 2131230723;
			
			// aapt resource value: 0x7f080004
			public const int colorAccent = 2131230724;
			
			// aapt resource value: 0x7f080005
			public const int colorPrimary = 2131230725;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int abc_ab_share_pack_mtrl_alpha = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int abc_action_bar_item_background_material = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int abc_btn_borderless_material = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int abc_btn_check_material = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int abc_btn_check_to_on_mtrl_000 = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int abc_btn_check_to_on_mtrl_015 = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int abc_btn_colored_material = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int abc_btn_default_mtrl_shape = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int abc_btn_radio_material = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int abc_btn_radio_to_on_mtrl_000 = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int abc_btn_radio_to_on_mtrl_015 = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int abc_btn_rating_star_off_mtrl_alpha = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int abc_btn_rating_star_on_mtrl_alpha = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int abc_btn_switch_to_on_mtrl_00001 = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int abc_btn_switch_to_on_mtrl_00012 = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int abc_cab_background_internal_bg = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int abc_cab_background_top_material = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int abc_cab_background_top_mtrl_alpha = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int abc_control_background_material = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int abc_dialog_material_background_dark = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int abc_dialog_material_background_light = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int abc_edit_text_material = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int abc_ic_ab_back_mtrl_am_alpha = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int abc_ic_clear_mtrl_alpha = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int abc_ic_commit_search_api_mtrl_alpha = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int abc_ic_go_search_api_mtrl_alpha = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int abc_ic_menu_copy_mtrl_am_alpha = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int abc_ic_menu_cut_mtrl_alpha = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int abc_ic_menu_moreoverflow_mtrl_alpha = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int abc_ic_menu_paste_mtrl_am_alpha = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int abc_ic_menu_selectall_mtrl_alpha = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int abc_ic_menu_share_mtrl_alpha = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int abc_ic_search_api_mtrl_alpha = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int abc_ic_voice_search_api_mtrl_alpha = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int abc_item_background_holo_dark = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int abc_item_background_holo_light = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int abc_list_divider_mtrl_alpha = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int abc_list_focused_holo = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int abc_list_longpressed_holo = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int abc_list_pressed_holo_dark = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int abc_list_pressed_holo_light = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int abc_list_selector_background_transition_holo_dark = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int abc_list_selector_background_transition_holo_light = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int abc_list_selector_disabled_holo_dark = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int abc_list_selector_disabled_holo_light = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int abc_list_selector_holo_dark = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int abc_list_selector_holo_light = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int abc_menu_hardkey_panel_mtrl_mult = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int abc_popup_background_mtrl_mult = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int abc_ratingbar_full_material = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int abc_spinner_mtrl_am_alpha = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int abc_spinner_textfield_background_material = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int abc_switch_thumb_material = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int abc_switch_track_mtrl_alpha = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int abc_tab_indicator_material = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int abc_tab_indicator_mtrl_alpha = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int abc_text_cursor_material = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int abc_textfield_activated_mtrl_alpha = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int abc_textfield_default_mtrl_alpha = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int abc_textfield_search_activated_mtrl_alpha = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int abc_textfield_search_default_mtrl_alpha = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int abc_textfield_search_material = 2130837565;
			
			// aapt resource value: 0x7f0200c4
			public const int bell_icon = 2130837700;
			
			// aapt resource value: 0x7f0200c5
			public const int black_network_2 = 2130837701;
			
			// aapt resource value: 0x7f0200c6
			public const int black_network_3 = 2130837702;
			
			// aapt resource value: 0x7f0200c7
			public const int black_network_4 = 2130837703;
			
			// aapt resource value: 0x7f02003e
			public const int Button_Alarm_Disabled = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int Button_Alarm_Enabled = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int Button_Brightness_High = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int Button_Brightness_Low = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int Button_Brightness_Max = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int Button_Brightness_Mid = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int Button_Brightness_Min = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int Button_Configure = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int Button_Delete_Normal = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int Button_Delete_Pressed = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int Button_Edit_Normal = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int Button_Edit_Pressed = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int Button_LightsOff_Normal = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int Button_LightsOff_Pressed = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int Button_Mode_ColourBlink_Normal = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int Button_Mode_ColourBlink_Pressed = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int Button_Mode_ColourShift_Normal = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int Button_Mode_ColourShift_Pressed = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int Button_Mode_Disco_Normal = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int Button_Mode_Disco_Pressed = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int Button_Mode_FlashBlue_Normal = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int Button_Mode_FlashBlue_Pressed = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int Button_Mode_FlashGreen_Normal = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int Button_Mode_FlashGreen_Pressed = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int Button_Mode_FlashRed_Normal = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int Button_Mode_FlashRed_Pressed = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int Button_Mode_FlashWhite_Normal = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int Button_Mode_FlashWhite_Pressed = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int Button_Mode_Pulse_Normal = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int Button_Mode_Pulse_Pressed = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int Button_Mode_Rainbow_Normal = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int Button_Mode_Rainbow_Pressed = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int Button_Refresh = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int Button_Store = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int Button_White_Normal = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int Button_White_Pressed = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int design_fab_background = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int design_snackbar_background = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int Gradient = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int ic_cast_dark = 2130837605;
			
			// aapt resource value: 0x7f020066
			public const int ic_cast_disabled_light = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int ic_cast_light = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int ic_cast_off_light = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int ic_cast_on_0_light = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int ic_cast_on_1_light = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int ic_cast_on_2_light = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int ic_cast_on_light = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int ic_media_pause = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public const int ic_media_play = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int ic_media_route_disabled_mono_dark = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int ic_media_route_off_mono_dark = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int ic_media_route_on_0_mono_dark = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int ic_media_route_on_1_mono_dark = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int ic_media_route_on_2_mono_dark = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int ic_media_route_on_mono_dark = 2130837620;
			
			// aapt resource value: 0x7f020075
			public const int ic_pause_dark = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int ic_pause_light = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int ic_play_dark = 2130837623;
			
			// aapt resource value: 0x7f020078
			public const int ic_play_light = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int ic_setting_dark = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int ic_setting_light = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int Icon_Bridge = 2130837627;
			
			// aapt resource value: 0x7f0200c8
			public const int icon_connected_green = 2130837704;
			
			// aapt resource value: 0x7f0200c9
			public const int icon_connected_red = 2130837705;
			
			// aapt resource value: 0x7f0200ca
			public const int icon_connected_yellow = 2130837706;
			
			// aapt resource value: 0x7f02007c
			public const int Icon_DropDown = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public const int Icon_Empty = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public const int Icon_Loading = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int Icon_Locked = 2130837631;
			
			// aapt resource value: 0x7f020080
			public const int Icon_Minus = 2130837632;
			
			// aapt resource value: 0x7f0200cb
			public const int icon_minus = 2130837707;
			
			// aapt resource value: 0x7f020081
			public const int Icon_Mobile = 2130837633;
			
			// aapt resource value: 0x7f020082
			public const int Icon_Mode = 2130837634;
			
			// aapt resource value: 0x7f020083
			public const int Icon_Night = 2130837635;
			
			// aapt resource value: 0x7f0200cc
			public const int icon_night = 2130837708;
			
			// aapt resource value: 0x7f0200cd
			public const int icon_nopic = 2130837709;
			
			// aapt resource value: 0x7f020084
			public const int Icon_Off = 2130837636;
			
			// aapt resource value: 0x7f0200ce
			public const int icon_off = 2130837710;
			
			// aapt resource value: 0x7f020085
			public const int Icon_Offline = 2130837637;
			
			// aapt resource value: 0x7f020086
			public const int Icon_On = 2130837638;
			
			// aapt resource value: 0x7f0200cf
			public const int icon_on = 2130837711;
			
			// aapt resource value: 0x7f020087
			public const int Icon_Plus = 2130837639;
			
			// aapt resource value: 0x7f0200d0
			public const int icon_plus = 2130837712;
			
			// aapt resource value: 0x7f0200d1
			public const int icon_transition = 2130837713;
			
			// aapt resource value: 0x7f020088
			public const int Icon_Wifi_Max = 2130837640;
			
			// aapt resource value: 0x7f020089
			public const int Icon_Wifi_Mid = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public const int Icon_Wifi_Min = 2130837642;
			
			// aapt resource value: 0x7f02008b
			public const int mr_ic_cast_dark = 2130837643;
			
			// aapt resource value: 0x7f02008c
			public const int mr_ic_cast_light = 2130837644;
			
			// aapt resource value: 0x7f02008d
			public const int mr_ic_media_route_connecting_mono_dark = 2130837645;
			
			// aapt resource value: 0x7f02008e
			public const int mr_ic_media_route_connecting_mono_light = 2130837646;
			
			// aapt resource value: 0x7f02008f
			public const int mr_ic_media_route_mono_dark = 2130837647;
			
			// aapt resource value: 0x7f020090
			public const int mr_ic_media_route_mono_light = 2130837648;
			
			// aapt resource value: 0x7f020091
			public const int mr_ic_pause_dark = 2130837649;
			
			// aapt resource value: 0x7f020092
			public const int mr_ic_pause_light = 2130837650;
			
			// aapt resource value: 0x7f020093
			public const int mr_ic_play_dark = 2130837651;
			
			// aapt resource value: 0x7f020094
			public const int mr_ic_play_light = 2130837652;
			
			// aapt resource value: 0x7f020095
			public const int mr_ic_settings_dark = 2130837653;
			
			// aapt resource value: 0x7f020096
			public const int mr_ic_settings_light = 2130837654;

			// aapt resource value: 0x7f0200c0
			public const int notification_template_icon_bg = 2130837696;
			
			// aapt resource value: 0x7f0200d2
			public const int orange_lock = 2130837714;
			
			// aapt resource value: 0x7f0200d3
			public const int orange_lock_open = 2130837715;
			
			// aapt resource value: 0x7f0200c1
			public const int RoundButtonBack = 2130837697;
			
			// aapt resource value: 0x7f0200c2
			public const int RoundButtonBackBlur = 2130837698;
			
			// aapt resource value: 0x7f020097
			public const int Scrubber_Disabled = 2130837655;
			
			// aapt resource value: 0x7f020098
			public const int Scrubber_Focused = 2130837656;
			
			// aapt resource value: 0x7f020099
			public const int Scrubber_Normal = 2130837657;
			
			// aapt resource value: 0x7f02009a
			public const int Scrubber_Pressed = 2130837658;
			
			// aapt resource value: 0x7f0200d4
			public const int seekarc_thumb = 2130837716;
			
			// aapt resource value: 0x7f02009b
			public const int Selector_Button_Delete = 2130837659;
			
			// aapt resource value: 0x7f02009c
			public const int Selector_Button_Edit = 2130837660;
			
			// aapt resource value: 0x7f02009d
			public const int Selector_Button_LightsOff = 2130837661;
			
			// aapt resource value: 0x7f02009e
			public const int Selector_Button_Main = 2130837662;
			
			// aapt resource value: 0x7f02009f
			public const int Selector_Button_Mode_Blink = 2130837663;
			
			// aapt resource value: 0x7f0200a0
			public const int Selector_Button_Mode_Disco = 2130837664;
			
			// aapt resource value: 0x7f0200a1
			public const int Selector_Button_Mode_FlashBlue = 2130837665;
			
			// aapt resource value: 0x7f0200a2
			public const int Selector_Button_Mode_FlashGreen = 2130837666;
			
			// aapt resource value: 0x7f0200a3
			public const int Selector_Button_Mode_FlashRed = 2130837667;
			
			// aapt resource value: 0x7f0200a4
			public const int Selector_Button_Mode_Pulse = 2130837668;
			
			// aapt resource value: 0x7f0200a5
			public const int Selector_Button_Mode_Rainbow = 2130837669;
			
			// aapt resource value: 0x7f0200a6
			public const int Selector_Button_Mode_Shift = 2130837670;
			
			// aapt resource value: 0x7f0200a7
			public const int Selector_Button_Mode_WhiteFlash = 2130837671;
			
			// aapt resource value: 0x7f0200a8
			public const int Selector_Button_Negative = 2130837672;
			
			// aapt resource value: 0x7f0200a9
			public const int Selector_Button_Secondary = 2130837673;
			
			// aapt resource value: 0x7f0200aa
			public const int Selector_Button_Simple = 2130837674;
			
			// aapt resource value: 0x7f0200ab
			public const int Selector_Button_Tertiary_Normal = 2130837675;
			
			// aapt resource value: 0x7f0200ac
			public const int Selector_Button_Tertiary_Selected = 2130837676;
			
			// aapt resource value: 0x7f0200ad
			public const int Selector_Button_White = 2130837677;
			
			// aapt resource value: 0x7f0200ae
			public const int Selector_CurvedSeekbar = 2130837678;
			
			// aapt resource value: 0x7f0200af
			public const int Selector_ListView = 2130837679;
			
			// aapt resource value: 0x7f0200b0
			public const int Shape_Gradient_Full = 2130837680;
			
			// aapt resource value: 0x7f0200b1
			public const int Shape_Gradient_Left = 2130837681;
			
			// aapt resource value: 0x7f0200b2
			public const int Shape_Gradient_Right = 2130837682;
			
			// aapt resource value: 0x7f0200b3
			public const int Shape_Layout = 2130837683;
			
			// aapt resource value: 0x7f0200c3
			public const int Slider_Drawable = 2130837699;
			
			// aapt resource value: 0x7f0200b4
			public const int Splash_Portrait = 2130837684;
			
			// aapt resource value: 0x7f0200b5
			public const int WidgetColoursBlue = 2130837685;
			
			// aapt resource value: 0x7f0200b6
			public const int WidgetColoursGreen = 2130837686;
			
			// aapt resource value: 0x7f0200b7
			public const int WidgetColoursLightBlue = 2130837687;
			
			// aapt resource value: 0x7f0200b8
			public const int WidgetColoursLilac = 2130837688;
			
			// aapt resource value: 0x7f0200b9
			public const int WidgetColoursLime = 2130837689;
			
			// aapt resource value: 0x7f0200ba
			public const int WidgetColoursOrange = 2130837690;
			
			// aapt resource value: 0x7f0200bb
			public const int WidgetColoursPink = 2130837691;
			
			// aapt resource value: 0x7f0200bc
			public const int WidgetColoursPurple = 2130837692;
			
			// aapt resource value: 0x7f0200bd
			public const int WidgetColoursRed = 2130837693;
			
			// aapt resource value: 0x7f0200be
			public const int WidgetColoursYellow = 2130837694;
			
			// aapt resource value: 0x7f0200bf
			public const int WidgetPreview = 2130837695;
			
			// aapt resource value: 0x7f0200d5
			public const int zone_borders = 2130837717;
			
			// aapt resource value: 0x7f0200d6
			public const int zone_borders_selected = 2130837718;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			// aapt resource value: 0x7f0d0115
			public const int ActivityControllerTitle = 2131558677;
			
			// aapt resource value: 0x7f0d008d
			public const int AddAlarmButton = 2131558541;
			
			// aapt resource value: 0x7f0d009b
			public const int AddControllerButton = 2131558555;
			
			// aapt resource value: 0x7f0d00ca
			public const int AlarmDays = 2131558602;
			
			// aapt resource value: 0x7f0d0116
			public const int AlarmList = 2131558678;
			
			// aapt resource value: 0x7f0d007a
			public const int AlarmListView = 2131558522;
			
			// aapt resource value: 0x7f0d0066
			public const int AlarmOffButton = 2131558502;
			
			// aapt resource value: 0x7f0d0079
			public const int AlarmPage = 2131558521;
			
			// aapt resource value: 0x7f0d0065
			public const int AlarmStatusTextView = 2131558501;
			
			// aapt resource value: 0x7f0d0117
			public const int AlarmTab = 2131558679;
			
			// aapt resource value: 0x7f0d0071
			public const int AlarmTabButton = 2131558513;
			
			// aapt resource value: 0x7f0d00c9
			public const int AlarmTime = 2131558601;
			
			// aapt resource value: 0x7f0d00cb
			public const int AlarmToggle = 2131558603;
			
			// aapt resource value: 0x7f0d00f5
			public const int Artist = 2131558645;
			
			// aapt resource value: 0x7f0d0087
			public const int BlueFlashModeButton = 2131558535;
			
			// aapt resource value: 0x7f0d0118
			public const int BridgeEditor_DeleteButton = 2131558680;
			
			// aapt resource value: 0x7f0d0119
			public const int BridgeEditor_Description = 2131558681;
			
			// aapt resource value: 0x7f0d011a
			public const int BridgeEditor_Name = 2131558682;
			
			// aapt resource value: 0x7f0d011b
			public const int BridgeEditor_SaveButton = 2131558683;
			
			// aapt resource value: 0x7f0d011c
			public const int BridgeEditor_Zone1 = 2131558684;
			
			// aapt resource value: 0x7f0d011d
			public const int BridgeEditor_Zone2 = 2131558685;
			
			// aapt resource value: 0x7f0d011e
			public const int BridgeEditor_Zone3 = 2131558686;
			
			// aapt resource value: 0x7f0d011f
			public const int BridgeEditor_Zone4 = 2131558687;
			
			// aapt resource value: 0x7f0d0120
			public const int BridgeList_ChildView_Item = 2131558688;
			
			// aapt resource value: 0x7f0d0121
			public const int BridgeList_Child_Description = 2131558689;
			
			// aapt resource value: 0x7f0d0122
			public const int BridgeList_Child_Icon = 2131558690;
			
			// aapt resource value: 0x7f0d0123
			public const int BridgeList_Child_Name = 2131558691;
			
			// aapt resource value: 0x7f0d0124
			public const int BridgeList_Child_Status = 2131558692;
			
			// aapt resource value: 0x7f0d0125
			public const int BridgeList_SettingButton = 2131558693;
			
			// aapt resource value: 0x7f0d0126
			public const int BridgeList_TextBox_GroupName = 2131558694;
			
			// aapt resource value: 0x7f0d0077
			public const int BrightnessSeekBar = 2131558519;
			
			// aapt resource value: 0x7f0d0127
			public const int ButtonAlarm = 2131558695;
			
			// aapt resource value: 0x7f0d0128
			public const int ButtonMode = 2131558696;
			
			// aapt resource value: 0x7f0d0129
			public const int ButtonRemote = 2131558697;
			
			// aapt resource value: 0x7f0d0075
			public const int ButtonWheel = 2131558517;
			
			// aapt resource value: 0x7f0d012a
			public const int Button_LightsOff_Alarm = 2131558698;
			
			// aapt resource value: 0x7f0d012b
			public const int Button_ListCancel = 2131558699;
			
			// aapt resource value: 0x7f0d012c
			public const int Button_WidgetCancel = 2131558700;
			
			// aapt resource value: 0x7f0d00c7
			public const int CancelButton = 2131558599;
			
			// aapt resource value: 0x7f0d0067
			public const int Clock = 2131558503;
			
			// aapt resource value: 0x7f0d00aa
			public const int ClosingLayout = 2131558570;
			
			// aapt resource value: 0x7f0d0083
			public const int ColourBlinkModeButton = 2131558531;
			
			// aapt resource value: 0x7f0d0081
			public const int ColourPulseModeButton = 2131558529;
			
			// aapt resource value: 0x7f0d0076
			public const int ColourSeekBar = 2131558518;
			
			// aapt resource value: 0x7f0d0082
			public const int ColourShiftModeButton = 2131558530;
			
			// aapt resource value: 0x7f0d006b
			public const int ConfigurationInstructions = 2131558507;
			
			// aapt resource value: 0x7f0d00bf
			public const int ConfigureIcon = 2131558591;
			
			// aapt resource value: 0x7f0d00c0
			public const int ConfigureText = 2131558592;
			
			// aapt resource value: 0x7f0d00b4
			public const int ConfirmationMessage = 2131558580;
			
			// aapt resource value: 0x7f0d00b3
			public const int ConfirmationTitle = 2131558579;
			
			// aapt resource value: 0x7f0d00d3
			public const int ConnectionIcon = 2131558611;
			
			// aapt resource value: 0x7f0d006e
			public const int ControllerLayout = 2131558510;
			
			// aapt resource value: 0x7f0d00a2
			public const int DaySelector = 2131558562;
			
			// aapt resource value: 0x7f0d00cd
			public const int DeleteButton = 2131558605;
			
			// aapt resource value: 0x7f0d012d
			public const int DialogSetting_Delete_Button = 2131558701;
			
			// aapt resource value: 0x7f0d012e
			public const int DialogSetting_Edit_Button = 2131558702;
			
			// aapt resource value: 0x7f0d012f
			public const int DialogSetting_TextMain = 2131558703;
			
			// aapt resource value: 0x7f0d0130
			public const int DialogSetting_TextSecondary = 2131558704;
			
			// aapt resource value: 0x7f0d0131
			public const int DialogSetting_Title = 2131558705;
			
			// aapt resource value: 0x7f0d007f
			public const int DiscoModeButton = 2131558527;
			
			// aapt resource value: 0x7f0d00f3
			public const int DropDownIcon = 2131558643;
			
			// aapt resource value: 0x7f0d00cc
			public const int EditButton = 2131558604;
			
			// aapt resource value: 0x7f0d0132
			public const int Editor_PhotoView = 2131558706;
			
			// aapt resource value: 0x7f0d0133
			public const int Editor_Photo_Camera = 2131558707;
			
			// aapt resource value: 0x7f0d0134
			public const int Editor_Photo_Choose = 2131558708;
			
			// aapt resource value: 0x7f0d00a7
			public const int FridayButton = 2131558567;
			
			// aapt resource value: 0x7f0d0086
			public const int GreenFlashModeButton = 2131558534;
			
			// aapt resource value: 0x7f0d00d2
			public const int Image = 2131558610;
			
			// aapt resource value: 0x7f0d0135
			public const int ImageView_Delete = 2131558709;
			
			// aapt resource value: 0x7f0d0136
			public const int ImageView_Edit = 2131558710;
			
			// aapt resource value: 0x7f0d0137
			public const int ImageView_Enabled = 2131558711;
			
			// aapt resource value: 0x7f0d0068
			public const int LightsOffButton = 2131558504;
			
			// aapt resource value: 0x7f0d00bb
			public const int ListSelectorCancelButton = 2131558587;
			
			// aapt resource value: 0x7f0d00ba
			public const int ListSelectorItems = 2131558586;
			
			// aapt resource value: 0x7f0d00b9
			public const int ListSelectorTitle = 2131558585;
			
			// aapt resource value: 0x7f0d0138
			public const int ListViewWifi = 2131558712;
			
			// aapt resource value: 0x7f0d0139
			public const int ListView_ListItems = 2131558713;
			
			// aapt resource value: 0x7f0d013a
			public const int ListView_WidgetConfigurations = 2131558714;
			
			// aapt resource value: 0x7f0d00bc
			public const int LoadingSymbol = 2131558588;
			
			// aapt resource value: 0x7f0d00bd
			public const int LoadingText = 2131558589;
			
			// aapt resource value: 0x7f0d00f2
			public const int Mode = 2131558642;
			
			// aapt resource value: 0x7f0d007b
			public const int ModePage = 2131558523;
			
			// aapt resource value: 0x7f0d007c
			public const int ModeRow1 = 2131558524;
			
			// aapt resource value: 0x7f0d0080
			public const int ModeRow2 = 2131558528;
			
			// aapt resource value: 0x7f0d0084
			public const int ModeRow3 = 2131558532;
			
			// aapt resource value: 0x7f0d00ab
			public const int ModeSelector = 2131558571;
			
			// aapt resource value: 0x7f0d013b
			public const int ModeTab = 2131558715;
			
			// aapt resource value: 0x7f0d0072
			public const int ModeTabButton = 2131558514;
			
			// aapt resource value: 0x7f0d00a3
			public const int MondayButton = 2131558563;
			
			// aapt resource value: 0x7f0d00a1
			public const int MusicSelector = 2131558561;
			
			// aapt resource value: 0x7f0d007d
			public const int RainbowModeButton = 2131558525;
			
			// aapt resource value: 0x7f0d0085
			public const int RedFlashModeButton = 2131558533;
			
			// aapt resource value: 0x7f0d006a
			public const int RefreshButton = 2131558506;
			
			// aapt resource value: 0x7f0d00c2
			public const int RefreshIcon = 2131558594;
			
			// aapt resource value: 0x7f0d00c3
			public const int RefreshText = 2131558595;
			
			// aapt resource value: 0x7f0d00cf
			public const int RelativeLayout = 2131558607;
			
			// aapt resource value: 0x7f0d0073
			public const int RemotePage = 2131558515;
			
			// aapt resource value: 0x7f0d013c
			public const int RemoteTab = 2131558716;
			
			// aapt resource value: 0x7f0d0070
			public const int RemoteTabButton = 2131558512;
			
			// aapt resource value: 0x7f0d00a8
			public const int SaturdayButton = 2131558568;
			
			// aapt resource value: 0x7f0d00d4
			public const int SecureIcon = 2131558612;
			
			// aapt resource value: 0x7f0d00d6
			public const int SimpleListText = 2131558614;
			
			// aapt resource value: 0x7f0d00f4
			public const int SongTitle = 2131558644;
			
			// aapt resource value: 0x7f0d00c5
			public const int StoreIcon = 2131558597;
			
			// aapt resource value: 0x7f0d00c6
			public const int StoreText = 2131558598;
			
			// aapt resource value: 0x7f0d00a9
			public const int SundayButton = 2131558569;
			
			// aapt resource value: 0x7f0d006f
			public const int TabController = 2131558511;
			
			// aapt resource value: 0x7f0d00c8
			public const int TextLayout = 2131558600;
			
			// aapt resource value: 0x7f0d013d
			public const int TextViewDays = 2131558717;
			
			// aapt resource value: 0x7f0d013e
			public const int TextViewTime = 2131558718;
			
			// aapt resource value: 0x7f0d013f
			public const int Text_Title = 2131558719;
			
			// aapt resource value: 0x7f0d00a6
			public const int ThursdayButton = 2131558566;
			
			// aapt resource value: 0x7f0d00a4
			public const int TuesdayButton = 2131558564;
			
			// aapt resource value: 0x7f0d00a5
			public const int WednesdayButton = 2131558565;
			
			// aapt resource value: 0x7f0d0078
			public const int WhiteButton = 2131558520;
			
			// aapt resource value: 0x7f0d007e
			public const int WhiteFlashModeButton = 2131558526;
			
			// aapt resource value: 0x7f0d0108
			public const int WidgetBrightnessButtonHigh = 2131558664;
			
			// aapt resource value: 0x7f0d0106
			public const int WidgetBrightnessButtonLow = 2131558662;
			
			// aapt resource value: 0x7f0d0109
			public const int WidgetBrightnessButtonMax = 2131558665;
			
			// aapt resource value: 0x7f0d0107
			public const int WidgetBrightnessButtonMid = 2131558663;
			
			// aapt resource value: 0x7f0d0105
			public const int WidgetBrightnessButtonMin = 2131558661;
			
			// aapt resource value: 0x7f0d00f7
			public const int WidgetCancelButton = 2131558647;
			
			// aapt resource value: 0x7f0d010a
			public const int WidgetColoursBlue = 2131558666;
			
			// aapt resource value: 0x7f0d010b
			public const int WidgetColoursGreen = 2131558667;
			
			// aapt resource value: 0x7f0d010f
			public const int WidgetColoursLightBlue = 2131558671;
			
			// aapt resource value: 0x7f0d0113
			public const int WidgetColoursLilac = 2131558675;
			
			// aapt resource value: 0x7f0d0110
			public const int WidgetColoursLime = 2131558672;
			
			// aapt resource value: 0x7f0d0111
			public const int WidgetColoursOrange = 2131558673;
			
			// aapt resource value: 0x7f0d0112
			public const int WidgetColoursPink = 2131558674;
			
			// aapt resource value: 0x7f0d010e
			public const int WidgetColoursPurple = 2131558670;
			
			// aapt resource value: 0x7f0d010d
			public const int WidgetColoursRed = 2131558669;
			
			// aapt resource value: 0x7f0d010c
			public const int WidgetColoursYellow = 2131558668;
			
			// aapt resource value: 0x7f0d0114
			public const int WidgetConfigurationButton = 2131558676;
			
			// aapt resource value: 0x7f0d00f9
			public const int WidgetHeader = 2131558649;
			
			// aapt resource value: 0x7f0d00ff
			public const int WidgetModeButton = 2131558655;
			
			// aapt resource value: 0x7f0d00fe
			public const int WidgetNightButton = 2131558654;
			
			// aapt resource value: 0x7f0d00fc
			public const int WidgetOffButton = 2131558652;
			
			// aapt resource value: 0x7f0d00fb
			public const int WidgetOnButton = 2131558651;
			
			// aapt resource value: 0x7f0d00fd
			public const int WidgetWhiteButton = 2131558653;
			
			// aapt resource value: 0x7f0d0100
			public const int WidgetZonesAll = 2131558656;
			
			// aapt resource value: 0x7f0d0104
			public const int WidgetZonesFour = 2131558660;
			
			// aapt resource value: 0x7f0d0101
			public const int WidgetZonesOne = 2131558657;
			
			// aapt resource value: 0x7f0d0103
			public const int WidgetZonesThree = 2131558659;
			
			// aapt resource value: 0x7f0d0102
			public const int WidgetZonesTwo = 2131558658;
			
			// aapt resource value: 0x7f0d00ae
			public const int WifiName = 2131558574;
			
			// aapt resource value: 0x7f0d00d5
			public const int WifiTextName = 2131558613;
			
			// aapt resource value: 0x7f0d0089
			public const int ZoneButton1 = 2131558537;
			
			// aapt resource value: 0x7f0d008a
			public const int ZoneButton2 = 2131558538;
			
			// aapt resource value: 0x7f0d008b
			public const int ZoneButton3 = 2131558539;
			
			// aapt resource value: 0x7f0d008c
			public const int ZoneButton4 = 2131558540;
			
			// aapt resource value: 0x7f0d0088
			public const int ZoneButtonAll = 2131558536;
			
			// aapt resource value: 0x7f0d0074
			public const int ZoneSelector = 2131558516;
			
			// aapt resource value: 0x7f0d00e5
			public const int action0 = 2131558629;
			
			// aapt resource value: 0x7f0d0055
			public const int action_bar = 2131558485;
			
			// aapt resource value: 0x7f0d0000
			public const int action_bar_activity_content = 2131558400;
			
			// aapt resource value: 0x7f0d0054
			public const int action_bar_container = 2131558484;
			
			// aapt resource value: 0x7f0d0050
			public const int action_bar_root = 2131558480;
			
			// aapt resource value: 0x7f0d0001
			public const int action_bar_spinner = 2131558401;
			
			// aapt resource value: 0x7f0d0039
			public const int action_bar_subtitle = 2131558457;
			
			// aapt resource value: 0x7f0d0038
			public const int action_bar_title = 2131558456;
			
			// aapt resource value: 0x7f0d0056
			public const int action_context_bar = 2131558486;
			
			// aapt resource value: 0x7f0d00e9
			public const int action_divider = 2131558633;
			
			// aapt resource value: 0x7f0d0002
			public const int action_menu_divider = 2131558402;
			
			// aapt resource value: 0x7f0d0003
			public const int action_menu_presenter = 2131558403;
			
			// aapt resource value: 0x7f0d0052
			public const int action_mode_bar = 2131558482;
			
			// aapt resource value: 0x7f0d0051
			public const int action_mode_bar_stub = 2131558481;
			
			// aapt resource value: 0x7f0d003a
			public const int action_mode_close_button = 2131558458;
			
			// aapt resource value: 0x7f0d003b
			public const int activity_chooser_view_content = 2131558459;
			
			// aapt resource value: 0x7f0d0045
			public const int alertTitle = 2131558469;
			
			// aapt resource value: 0x7f0d001c
			public const int always = 2131558428;
			
			// aapt resource value: 0x7f0d00dd
			public const int art = 2131558621;
			
			// aapt resource value: 0x7f0d0019
			public const int beginning = 2131558425;
			
			// aapt resource value: 0x7f0d0028
			public const int bottom = 2131558440;
			
			// aapt resource value: 0x7f0d008e
			public const int bridgeImageView = 2131558542;
			
			// aapt resource value: 0x7f0d009a
			public const int bridgelist = 2131558554;
			
			// aapt resource value: 0x7f0d0140
			public const int btnCancel = 2131558720;
			
			// aapt resource value: 0x7f0d0141
			public const int btnOk = 2131558721;
			
			// aapt resource value: 0x7f0d0142
			public const int button2 = 2131558722;
			
			// aapt resource value: 0x7f0d0143
			public const int buttonAccept = 2131558723;
			
			// aapt resource value: 0x7f0d0144
			public const int buttonCancel = 2131558724;
			
			// aapt resource value: 0x7f0d0145
			public const int buttonFriday = 2131558725;
			
			// aapt resource value: 0x7f0d0146
			public const int buttonMonday = 2131558726;
			
			// aapt resource value: 0x7f0d004b
			public const int buttonPanel = 2131558475;
			
			// aapt resource value: 0x7f0d0147
			public const int buttonSaturday = 2131558727;
			
			// aapt resource value: 0x7f0d0148
			public const int buttonSunday = 2131558728;
			
			// aapt resource value: 0x7f0d0149
			public const int buttonThursday = 2131558729;
			
			// aapt resource value: 0x7f0d014a
			public const int buttonTuesday = 2131558730;
			
			// aapt resource value: 0x7f0d014b
			public const int buttonWednesday = 2131558731;
			
			// aapt resource value: 0x7f0d014c
			public const int buttonWheel = 2131558732;
			
			// aapt resource value: 0x7f0d014d
			public const int buttonZoneFour = 2131558733;
			
			// aapt resource value: 0x7f0d014e
			public const int buttonZoneOne = 2131558734;
			
			// aapt resource value: 0x7f0d014f
			public const int buttonZoneThree = 2131558735;
			
			// aapt resource value: 0x7f0d0150
			public const int buttonZoneTwo = 2131558736;
			
			// aapt resource value: 0x7f0d0151
			public const int button_addcontroller = 2131558737;
			
			// aapt resource value: 0x7f0d00e2
			public const int buttons = 2131558626;
			
			// aapt resource value: 0x7f0d00e6
			public const int cancel_action = 2131558630;
			
			// aapt resource value: 0x7f0d0029
			public const int center = 2131558441;
			
			// aapt resource value: 0x7f0d002a
			public const int center_horizontal = 2131558442;
			
			// aapt resource value: 0x7f0d002b
			public const int center_vertical = 2131558443;
			
			// aapt resource value: 0x7f0d004d
			public const int checkbox = 2131558477;
			
			// aapt resource value: 0x7f0d00ec
			public const int chronometer = 2131558636;
			
			// aapt resource value: 0x7f0d0031
			public const int clip_horizontal = 2131558449;
			
			// aapt resource value: 0x7f0d0032
			public const int clip_vertical = 2131558450;
			
			// aapt resource value: 0x7f0d0152
			public const int clockOnAlarm = 2131558738;
			
			// aapt resource value: 0x7f0d001d
			public const int collapseActionView = 2131558429;
			
			// aapt resource value: 0x7f0d006c
			public const int configurationListView = 2131558508;
			
			// aapt resource value: 0x7f0d00be
			public const int configureButton = 2131558590;
			
			// aapt resource value: 0x7f0d0046
			public const int contentPanel = 2131558470;
			
			// aapt resource value: 0x7f0d004a
			public const int custom = 2131558474;
			
			// aapt resource value: 0x7f0d0049
			public const int customPanel = 2131558473;
			
			// aapt resource value: 0x7f0d0053
			public const int decor_content_parent = 2131558483;
			
			// aapt resource value: 0x7f0d003e
			public const int default_activity_button = 2131558462;
			
			// aapt resource value: 0x7f0d00dc
			public const int default_control_frame = 2131558620;
			
			// aapt resource value: 0x7f0d0099
			public const int deleteButton = 2131558553;
			
			// aapt resource value: 0x7f0d00ad
			public const int dialogCancelButton = 2131558573;
			
			// aapt resource value: 0x7f0d00ac
			public const int dialogConfirmButton = 2131558572;
			
			// aapt resource value: 0x7f0d00b8
			public const int dialogDeleteButton = 2131558584;
			
			// aapt resource value: 0x7f0d00b7
			public const int dialogEditButton = 2131558583;
			
			// aapt resource value: 0x7f0d00b0
			public const int dialogTXTName = 2131558576;
			
			// aapt resource value: 0x7f0d00b1
			public const int dialogTXTPassword = 2131558577;
			
			// aapt resource value: 0x7f0d00b5
			public const int dialogTextMain = 2131558581;
			
			// aapt resource value: 0x7f0d00b6
			public const int dialogTextSecondary = 2131558582;
			
			// aapt resource value: 0x7f0d00a0
			public const int dialogTitle = 2131558560;
			
			// aapt resource value: 0x7f0d000d
			public const int disableHome = 2131558413;
			
			// aapt resource value: 0x7f0d00e3
			public const int disconnect = 2131558627;
			
			// aapt resource value: 0x7f0d00c1
			public const int discoveryButton = 2131558593;
			
			// aapt resource value: 0x7f0d0091
			public const int editTxtBridgeDescription = 2131558545;
			
			// aapt resource value: 0x7f0d0090
			public const int editTxtBridgeName = 2131558544;
			
			// aapt resource value: 0x7f0d0092
			public const int editTxtZoneName1 = 2131558546;
			
			// aapt resource value: 0x7f0d0093
			public const int editTxtZoneName2 = 2131558547;
			
			// aapt resource value: 0x7f0d0094
			public const int editTxtZoneName3 = 2131558548;
			
			// aapt resource value: 0x7f0d0095
			public const int editTxtZoneName4 = 2131558549;
			
			// aapt resource value: 0x7f0d0057
			public const int edit_query = 2131558487;
			
			// aapt resource value: 0x7f0d008f
			public const int editorMainLayout = 2131558543;
			
			// aapt resource value: 0x7f0d001a
			public const int end = 2131558426;
			
			// aapt resource value: 0x7f0d00f1
			public const int end_padder = 2131558641;
			
			// aapt resource value: 0x7f0d0022
			public const int enterAlways = 2131558434;
			
			// aapt resource value: 0x7f0d0023
			public const int enterAlwaysCollapsed = 2131558435;
			
			// aapt resource value: 0x7f0d0024
			public const int exitUntilCollapsed = 2131558436;
			
			// aapt resource value: 0x7f0d003c
			public const int expand_activities_button = 2131558460;
			
			// aapt resource value: 0x7f0d004c
			public const int expanded_menu = 2131558476;
			
			// aapt resource value: 0x7f0d0033
			public const int fill = 2131558451;
			
			// aapt resource value: 0x7f0d0034
			public const int fill_horizontal = 2131558452;
			
			// aapt resource value: 0x7f0d002c
			public const int fill_vertical = 2131558444;
			
			// aapt resource value: 0x7f0d0036
			public const int @fixed = 2131558454;
			
			// aapt resource value: 0x7f0d00ce
			public const int headerTxt = 2131558606;
			
			// aapt resource value: 0x7f0d0004
			public const int home = 2131558404;
			
			// aapt resource value: 0x7f0d000e
			public const int homeAsUp = 2131558414;
			
			// aapt resource value: 0x7f0d0040
			public const int icon = 2131558464;
			
			// aapt resource value: 0x7f0d001e
			public const int ifRoom = 2131558430;
			
			// aapt resource value: 0x7f0d003d
			public const int image = 2131558461;
			
			// aapt resource value: 0x7f0d0153
			public const int imageButtonRefresh = 2131558739;
			
			// aapt resource value: 0x7f0d0154
			public const int imageView1 = 2131558740;
			
			// aapt resource value: 0x7f0d0155
			public const int imageViewSignalStrength_1 = 2131558741;
			
			// aapt resource value: 0x7f0d0156
			public const int imageViewWifiProtect_1 = 2131558742;
			
			// aapt resource value: 0x7f0d00f0
			public const int info = 2131558640;
			
			// aapt resource value: 0x7f0d0157
			public const int layoutConfigure = 2131558743;
			
			// aapt resource value: 0x7f0d0158
			public const int layoutRefresh = 2131558744;
			
			// aapt resource value: 0x7f0d0159
			public const int layoutStore = 2131558745;
			
			// aapt resource value: 0x7f0d002d
			public const int left = 2131558445;
			
			// aapt resource value: 0x7f0d00ea
			public const int line1 = 2131558634;
			
			// aapt resource value: 0x7f0d00ee
			public const int line3 = 2131558638;
			
			// aapt resource value: 0x7f0d0064
			public const int linearLayout1 = 2131558500;
			
			// aapt resource value: 0x7f0d00b2
			public const int linearLayout2 = 2131558578;
			
			// aapt resource value: 0x7f0d00af
			public const int linearLayout3 = 2131558575;
			
			// aapt resource value: 0x7f0d009f
			public const int linearLayout4 = 2131558559;
			
			// aapt resource value: 0x7f0d000a
			public const int listMode = 2131558410;
			
			// aapt resource value: 0x7f0d00f6
			public const int listWidgetConfiguration = 2131558646;
			
			// aapt resource value: 0x7f0d003f
			public const int list_item = 2131558463;
			
			// aapt resource value: 0x7f0d015a
			public const int listview_bridges = 2131558746;
			
			// aapt resource value: 0x7f0d015b
			public const int mainBackground = 2131558747;
			
			// aapt resource value: 0x7f0d00e8
			public const int media_actions = 2131558632;
			
			// aapt resource value: 0x7f0d00db
			public const int media_route_control_frame = 2131558619;
			
			// aapt resource value: 0x7f0d00d7
			public const int media_route_list = 2131558615;
			
			// aapt resource value: 0x7f0d00e0
			public const int media_route_volume_layout = 2131558624;
			
			// aapt resource value: 0x7f0d00e1
			public const int media_route_volume_slider = 2131558625;
			
			// aapt resource value: 0x7f0d001b
			public const int middle = 2131558427;
			
			// aapt resource value: 0x7f0d0035
			public const int mini = 2131558453;
			
			// aapt resource value: 0x7f0d0014
			public const int multiply = 2131558420;
			
			// aapt resource value: 0x7f0d015c
			public const int musicSelectSpinner = 2131558748;
			
			// aapt resource value: 0x7f0d001f
			public const int never = 2131558431;
			
			// aapt resource value: 0x7f0d000f
			public const int none = 2131558415;
			
			// aapt resource value: 0x7f0d000b
			public const int normal = 2131558411;
			
			// aapt resource value: 0x7f0d0026
			public const int parallax = 2131558438;
			
			// aapt resource value: 0x7f0d0042
			public const int parentPanel = 2131558466;
			
			// aapt resource value: 0x7f0d0097
			public const int photoButton = 2131558551;
			
			// aapt resource value: 0x7f0d0027
			public const int pin = 2131558439;
			
			// aapt resource value: 0x7f0d00de
			public const int play_pause = 2131558622;
			
			// aapt resource value: 0x7f0d0005
			public const int progress_circular = 2131558405;
			
			// aapt resource value: 0x7f0d0006
			public const int progress_horizontal = 2131558406;
			
			// aapt resource value: 0x7f0d015d
			public const int pulseBlueButton = 2131558749;
			
			// aapt resource value: 0x7f0d015e
			public const int pulseCyanButton = 2131558750;
			
			// aapt resource value: 0x7f0d015f
			public const int pulseGreenButton = 2131558751;
			
			// aapt resource value: 0x7f0d0160
			public const int pulsePinkButton = 2131558752;
			
			// aapt resource value: 0x7f0d0161
			public const int pulsePurpleButton = 2131558753;
			
			// aapt resource value: 0x7f0d0162
			public const int pulseRedButton = 2131558754;
			
			// aapt resource value: 0x7f0d0163
			public const int pulseYellowButton = 2131558755;
			
			// aapt resource value: 0x7f0d004f
			public const int radio = 2131558479;
			
			// aapt resource value: 0x7f0d0164
			public const int rainbowFadeButton = 2131558756;
			
			// aapt resource value: 0x7f0d0165
			public const int rainbowWheelButton = 2131558757;
			
			// aapt resource value: 0x7f0d002e
			public const int right = 2131558446;
			
			// aapt resource value: 0x7f0d00d9
			public const int route_name = 2131558617;
			
			// aapt resource value: 0x7f0d0098
			public const int saveButton = 2131558552;
			
			// aapt resource value: 0x7f0d0015
			public const int screen = 2131558421;
			
			// aapt resource value: 0x7f0d0025
			public const int scroll = 2131558437;
			
			// aapt resource value: 0x7f0d0047
			public const int scrollView = 2131558471;
			
			// aapt resource value: 0x7f0d0037
			public const int scrollable = 2131558455;
			
			// aapt resource value: 0x7f0d0059
			public const int search_badge = 2131558489;
			
			// aapt resource value: 0x7f0d0058
			public const int search_bar = 2131558488;
			
			// aapt resource value: 0x7f0d005a
			public const int search_button = 2131558490;
			
			// aapt resource value: 0x7f0d005f
			public const int search_close_btn = 2131558495;
			
			// aapt resource value: 0x7f0d005b
			public const int search_edit_frame = 2131558491;
			
			// aapt resource value: 0x7f0d0061
			public const int search_go_btn = 2131558497;
			
			// aapt resource value: 0x7f0d005c
			public const int search_mag_icon = 2131558492;
			
			// aapt resource value: 0x7f0d005d
			public const int search_plate = 2131558493;
			
			// aapt resource value: 0x7f0d005e
			public const int search_src_text = 2131558494;
			
			// aapt resource value: 0x7f0d0062
			public const int search_voice_btn = 2131558498;
			
			// aapt resource value: 0x7f0d0063
			public const int select_dialog_listview = 2131558499;

			// aapt resource value: 0x7f0d00da
			public const int settings = 2131558618;

			// aapt resource value: 0x7f0d004e
			public const int shortcut = 2131558478;
			
			// aapt resource value: 0x7f0d0010
			public const int showCustom = 2131558416;
			
			// aapt resource value: 0x7f0d0011
			public const int showHome = 2131558417;
			
			// aapt resource value: 0x7f0d0012
			public const int showTitle = 2131558418;

			// aapt resource value: 0x7f0d009e
			public const int snackbar_action = 2131558558;

			// aapt resource value: 0x7f0d009d
			public const int snackbar_text = 2131558557;

			// aapt resource value: 0x7f0d0166
			public const int spinnerModes = 2131558758;
			
			// aapt resource value: 0x7f0d009c
			public const int splashscreen = 2131558556;

			// aapt resource value: 0x7f0d0007
			public const int split_action_bar = 2131558407;
			
			// aapt resource value: 0x7f0d0016
			public const int src_atop = 2131558422;
			
			// aapt resource value: 0x7f0d0017
			public const int src_in = 2131558423;
			
			// aapt resource value: 0x7f0d0018
			public const int src_over = 2131558424;
			
			// aapt resource value: 0x7f0d0167
			public const int ssid = 2131558759;
			
			// aapt resource value: 0x7f0d002f
			public const int start = 2131558447;
			
			// aapt resource value: 0x7f0d00e7
			public const int status_bar_latest_event_content = 2131558631;
			
			// aapt resource value: 0x7f0d00e4
			public const int stop = 2131558628;
			
			// aapt resource value: 0x7f0d00c4
			public const int storeButton = 2131558596;
			
			// aapt resource value: 0x7f0d0060
			public const int submit_area = 2131558496;
			
			// aapt resource value: 0x7f0d00df
			public const int subtitle = 2131558623;
			
			// aapt resource value: 0x7f0d000c
			public const int tabMode = 2131558412;
			
			// aapt resource value: 0x7f0d0096
			public const int takePhotoButton = 2131558550;
			
			// aapt resource value: 0x7f0d00ef
			public const int text = 2131558639;
			
			// aapt resource value: 0x7f0d00ed
			public const int text2 = 2131558637;
			
			// aapt resource value: 0x7f0d0048
			public const int textSpacerNoButtons = 2131558472;
			
			// aapt resource value: 0x7f0d0069
			public const int textView1 = 2131558505;
			
			// aapt resource value: 0x7f0d0168
			public const int textView3 = 2131558760;
			
			// aapt resource value: 0x7f0d0169
			public const int textViewDialogAlarmTitle = 2131558761;
			
			// aapt resource value: 0x7f0d016a
			public const int textViewDialogConfirmationMessage = 2131558762;
			
			// aapt resource value: 0x7f0d016b
			public const int textViewDialogConfirmationTitle = 2131558763;
			
			// aapt resource value: 0x7f0d016c
			public const int textViewInstructions = 2131558764;
			
			// aapt resource value: 0x7f0d016d
			public const int textViewModeItemTitle = 2131558765;
			
			// aapt resource value: 0x7f0d016e
			public const int textViewSongItemArtist = 2131558766;
			
			// aapt resource value: 0x7f0d016f
			public const int textViewSongItemTitle = 2131558767;
			
			// aapt resource value: 0x7f0d0170
			public const int textViewWifi_0 = 2131558768;
			
			// aapt resource value: 0x7f0d0171
			public const int textViewWifi_1 = 2131558769;
			
			// aapt resource value: 0x7f0d00eb
			public const int time = 2131558635;
			
			// aapt resource value: 0x7f0d0041
			public const int title = 2131558465;
			
			// aapt resource value: 0x7f0d00d8
			public const int title_bar = 2131558616;
			
			// aapt resource value: 0x7f0d0044
			public const int title_template = 2131558468;
			
			// aapt resource value: 0x7f0d0030
			public const int top = 2131558448;
			
			// aapt resource value: 0x7f0d0043
			public const int topPanel = 2131558467;
			
			// aapt resource value: 0x7f0d006d
			public const int txtBridgeControllerName = 2131558509;
			
			// aapt resource value: 0x7f0d00d1
			public const int txtDescription = 2131558609;
			
			// aapt resource value: 0x7f0d00d0
			public const int txtName = 2131558608;
			
			// aapt resource value: 0x7f0d0172
			public const int txtPassword = 2131558770;
			
			// aapt resource value: 0x7f0d0008
			public const int up = 2131558408;
			
			// aapt resource value: 0x7f0d0013
			public const int useLogo = 2131558419;
			
			// aapt resource value: 0x7f0d0009
			public const int view_offset_helper = 2131558409;
			
			// aapt resource value: 0x7f0d0173
			public const int wdiget_configuration_ZoneAll = 2131558771;
			
			// aapt resource value: 0x7f0d0174
			public const int wdiget_configuration_ZoneFour = 2131558772;
			
			// aapt resource value: 0x7f0d0175
			public const int wdiget_configuration_ZoneOne = 2131558773;
			
			// aapt resource value: 0x7f0d0176
			public const int wdiget_configuration_ZoneThree = 2131558774;
			
			// aapt resource value: 0x7f0d0177
			public const int wdiget_configuration_ZoneTwo = 2131558775;
			
			// aapt resource value: 0x7f0d0178
			public const int wdiget_configuration_device_name = 2131558776;
			
			// aapt resource value: 0x7f0d0179
			public const int wdiget_configuration_open = 2131558777;
			
			// aapt resource value: 0x7f0d017a
			public const int whiteButton = 2131558778;
			
			// aapt resource value: 0x7f0d00fa
			public const int widgetBridgeName = 2131558650;
			
			// aapt resource value: 0x7f0d00f8
			public const int widgetMainLayout = 2131558648;
			
			// aapt resource value: 0x7f0d017b
			public const int widget_Blue = 2131558779;
			
			// aapt resource value: 0x7f0d017c
			public const int widget_Green = 2131558780;
			
			// aapt resource value: 0x7f0d017d
			public const int widget_HighBrightness = 2131558781;
			
			// aapt resource value: 0x7f0d017e
			public const int widget_LightBlue = 2131558782;
			
			// aapt resource value: 0x7f0d017f
			public const int widget_LilacBlue = 2131558783;
			
			// aapt resource value: 0x7f0d0180
			public const int widget_Lime = 2131558784;
			
			// aapt resource value: 0x7f0d0181
			public const int widget_LowBrightness = 2131558785;
			
			// aapt resource value: 0x7f0d0182
			public const int widget_MaxBrightness = 2131558786;
			
			// aapt resource value: 0x7f0d0183
			public const int widget_MidBrightness = 2131558787;
			
			// aapt resource value: 0x7f0d0184
			public const int widget_MinBrightness = 2131558788;
			
			// aapt resource value: 0x7f0d0185
			public const int widget_Mood_Controller = 2131558789;
			
			// aapt resource value: 0x7f0d0186
			public const int widget_Night_Mode = 2131558790;
			
			// aapt resource value: 0x7f0d0187
			public const int widget_Orange = 2131558791;
			
			// aapt resource value: 0x7f0d0188
			public const int widget_Pink = 2131558792;
			
			// aapt resource value: 0x7f0d0189
			public const int widget_Power_Off = 2131558793;
			
			// aapt resource value: 0x7f0d018a
			public const int widget_Power_On = 2131558794;
			
			// aapt resource value: 0x7f0d018b
			public const int widget_Purple = 2131558795;
			
			// aapt resource value: 0x7f0d018c
			public const int widget_Red = 2131558796;
			
			// aapt resource value: 0x7f0d018d
			public const int widget_White_Mode = 2131558797;
			
			// aapt resource value: 0x7f0d018e
			public const int widget_Yellow = 2131558798;
			
			// aapt resource value: 0x7f0d018f
			public const int widget_layout = 2131558799;
			
			// aapt resource value: 0x7f0d0190
			public const int widget_wdiget = 2131558800;
			
			// aapt resource value: 0x7f0d0020
			public const int withText = 2131558432;
			
			// aapt resource value: 0x7f0d0021
			public const int wrap_content = 2131558433;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Integer {
			
			// aapt resource value: 0x7f0c0001
			public const int abc_config_activityDefaultDur = 2131492865;
			
			// aapt resource value: 0x7f0c0002
			public const int abc_config_activityShortDur = 2131492866;
			
			// aapt resource value: 0x7f0c0000
			public const int abc_max_action_buttons = 2131492864;
			
			// aapt resource value: 0x7f0c0003
			public const int cancel_button_image_alpha = 2131492867;
			
			// aapt resource value: 0x7f0c0005
			public const int design_snackbar_text_max_lines = 2131492869;
			
			// aapt resource value: 0x7f0c0004
			public const int status_bar_notification_info_maxnum = 2131492868;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f040000
			public const int abc_action_bar_title_item = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int abc_action_bar_up_container = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int abc_action_bar_view_list_nav_layout = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int abc_action_menu_item_layout = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int abc_action_menu_layout = 2130968580;
			
			// aapt resource value: 0x7f040005
			public const int abc_action_mode_bar = 2130968581;
			
			// aapt resource value: 0x7f040006
			public const int abc_action_mode_close_item_material = 2130968582;
			
			// aapt resource value: 0x7f040007
			public const int abc_activity_chooser_view = 2130968583;
			
			// aapt resource value: 0x7f040008
			public const int abc_activity_chooser_view_list_item = 2130968584;
			
			// aapt resource value: 0x7f040009
			public const int abc_alert_dialog_material = 2130968585;
			
			// aapt resource value: 0x7f04000a
			public const int abc_dialog_title_material = 2130968586;
			
			// aapt resource value: 0x7f04000b
			public const int abc_expanded_menu_layout = 2130968587;
			
			// aapt resource value: 0x7f04000c
			public const int abc_list_menu_item_checkbox = 2130968588;
			
			// aapt resource value: 0x7f04000d
			public const int abc_list_menu_item_icon = 2130968589;
			
			// aapt resource value: 0x7f04000e
			public const int abc_list_menu_item_layout = 2130968590;
			
			// aapt resource value: 0x7f04000f
			public const int abc_list_menu_item_radio = 2130968591;
			
			// aapt resource value: 0x7f040010
			public const int abc_popup_menu_item_layout = 2130968592;
			
			// aapt resource value: 0x7f040011
			public const int abc_screen_content_include = 2130968593;
			
			// aapt resource value: 0x7f040012
			public const int abc_screen_simple = 2130968594;
			
			// aapt resource value: 0x7f040013
			public const int abc_screen_simple_overlay_action_mode = 2130968595;
			
			// aapt resource value: 0x7f040014
			public const int abc_screen_toolbar = 2130968596;
			
			// aapt resource value: 0x7f040015
			public const int abc_search_dropdown_item_icons_2line = 2130968597;
			
			// aapt resource value: 0x7f040016
			public const int abc_search_view = 2130968598;
			
			// aapt resource value: 0x7f040017
			public const int abc_select_dialog_material = 2130968599;
			
			// aapt resource value: 0x7f040018
			public const int Activity_Alarm = 2130968600;
			
			// aapt resource value: 0x7f040019
			public const int Activity_Configuration = 2130968601;
			
			// aapt resource value: 0x7f040064
			public const int activity_configuration = 2130968676;
			
			// aapt resource value: 0x7f04001a
			public const int Activity_Controller = 2130968602;
			
			// aapt resource value: 0x7f04001b
			public const int Activity_Editor = 2130968603;
			
			// aapt resource value: 0x7f04001c
			public const int Activity_Main = 2130968604;
			
			// aapt resource value: 0x7f04001d
			public const int Activity_SplashScreen = 2130968605;
			
			// aapt resource value: 0x7f040059
			public const int BridgeList_Children = 2130968665;
			
			// aapt resource value: 0x7f04005a
			public const int BridgeList_GroupView = 2130968666;
			
			// aapt resource value: 0x7f04001e
			public const int design_layout_snackbar = 2130968606;
			
			// aapt resource value: 0x7f04001f
			public const int design_layout_snackbar_include = 2130968607;
			
			// aapt resource value: 0x7f040020
			public const int design_layout_tab_icon = 2130968608;
			
			// aapt resource value: 0x7f040021
			public const int design_layout_tab_text = 2130968609;
			
			// aapt resource value: 0x7f040022
			public const int design_navigation_item = 2130968610;
			
			// aapt resource value: 0x7f040023
			public const int design_navigation_item_header = 2130968611;
			
			// aapt resource value: 0x7f040024
			public const int design_navigation_item_separator = 2130968612;
			
			// aapt resource value: 0x7f040025
			public const int design_navigation_item_subheader = 2130968613;
			
			// aapt resource value: 0x7f040026
			public const int design_navigation_menu = 2130968614;

			// aapt resource value: 0x7f040027
			public const int Dialog_Alarm = 2130968615;
			
			// aapt resource value: 0x7f040028
			public const int Dialog_Configuration = 2130968616;
			
			// aapt resource value: 0x7f040029
			public const int Dialog_Confirmation = 2130968617;
			
			// aapt resource value: 0x7f04002a
			public const int Dialog_Editor = 2130968618;
			
			// aapt resource value: 0x7f04002b
			public const int Dialog_ListSelector = 2130968619;
			
			// aapt resource value: 0x7f04002c
			public const int Dialog_Loading = 2130968620;
			
			// aapt resource value: 0x7f04002d
			public const int Dialog_NewController = 2130968621;
			
			// aapt resource value: 0x7f040065
			public const int dialogbox_setting = 2130968677;
			
			// aapt resource value: 0x7f04005b
			public const int Layout_AlarmDialog = 2130968667;
			
			// aapt resource value: 0x7f04005c
			public const int Layout_Droid_Main = 2130968668;
			
			// aapt resource value: 0x7f04005d
			public const int Layout_Editor = 2130968669;
			
			// aapt resource value: 0x7f04002e
			public const int ListView_Alarms = 2130968622;
			
			// aapt resource value: 0x7f04005e
			public const int Listview_Alarms = 2130968670;
			
			// aapt resource value: 0x7f04002f
			public const int ListView_BridgeList_Header = 2130968623;
			
			// aapt resource value: 0x7f040030
			public const int ListView_BridgeList_Row = 2130968624;
			
			// aapt resource value: 0x7f04005f
			public const int Listview_ModeItem = 2130968671;
			
			// aapt resource value: 0x7f040060
			public const int Listview_ModeItem_Expanded = 2130968672;
			
			// aapt resource value: 0x7f040031
			public const int ListView_Networks = 2130968625;
			
			// aapt resource value: 0x7f040032
			public const int ListView_Simple = 2130968626;
			
			// aapt resource value: 0x7f040061
			public const int Listview_SongItem = 2130968673;
			
			// aapt resource value: 0x7f040062
			public const int Listview_SongItem_Expanded = 2130968674;
			
			// aapt resource value: 0x7f040033
			public const int mr_media_route_chooser_dialog = 2130968627;
			
			// aapt resource value: 0x7f040034
			public const int mr_media_route_controller_material_dialog_b = 2130968628;
			
			// aapt resource value: 0x7f040035
			public const int mr_media_route_list_item = 2130968629;
			
			// aapt resource value: 0x7f040036
			public const int notification_media_action = 2130968630;
			
			// aapt resource value: 0x7f040037
			public const int notification_media_cancel_action = 2130968631;
			
			// aapt resource value: 0x7f040038
			public const int notification_template_big_media = 2130968632;
			
			// aapt resource value: 0x7f040039
			public const int notification_template_big_media_narrow = 2130968633;
			
			// aapt resource value: 0x7f04003a
			public const int notification_template_lines = 2130968634;
			
			// aapt resource value: 0x7f04003b
			public const int notification_template_media = 2130968635;
			
			// aapt resource value: 0x7f04003c
			public const int notification_template_part_chronometer = 2130968636;
			
			// aapt resource value: 0x7f04003d
			public const int notification_template_part_time = 2130968637;
			
			// aapt resource value: 0x7f04003e
			public const int select_dialog_item_material = 2130968638;
			
			// aapt resource value: 0x7f04003f
			public const int select_dialog_multichoice_material = 2130968639;
			
			// aapt resource value: 0x7f040040
			public const int select_dialog_singlechoice_material = 2130968640;
						
			// aapt resource value: 0x7f040041
			public const int Spinner_Mode_Header = 2130968641;
			
			// aapt resource value: 0x7f040042
			public const int Spinner_Mode_Row = 2130968642;
			
			// aapt resource value: 0x7f040043
			public const int Spinner_Song_Header = 2130968643;
			
			// aapt resource value: 0x7f040044
			public const int Spinner_Song_Row = 2130968644;
			
			// aapt resource value: 0x7f040045
			public const int support_simple_spinner_dropdown_item = 2130968645;
			
			// aapt resource value: 0x7f040046
			public const int Widget_Configuration = 2130968646;
			
			// aapt resource value: 0x7f040066
			public const int widget_configuration = 2130968678;
			
			// aapt resource value: 0x7f040047
			public const int Widget_Controller_1_1 = 2130968647;
			
			// aapt resource value: 0x7f040048
			public const int Widget_Controller_1_2 = 2130968648;
			
			// aapt resource value: 0x7f040049
			public const int Widget_Controller_1_3 = 2130968649;
			
			// aapt resource value: 0x7f04004a
			public const int Widget_Controller_1_4 = 2130968650;
			
			// aapt resource value: 0x7f04004b
			public const int Widget_Controller_2_1 = 2130968651;
			
			// aapt resource value: 0x7f04004c
			public const int Widget_Controller_2_2 = 2130968652;
			
			// aapt resource value: 0x7f04004d
			public const int Widget_Controller_2_3 = 2130968653;
			
			// aapt resource value: 0x7f04004e
			public const int Widget_Controller_2_4 = 2130968654;
			
			// aapt resource value: 0x7f04004f
			public const int Widget_Controller_3_1 = 2130968655;
			
			// aapt resource value: 0x7f040050
			public const int Widget_Controller_3_2 = 2130968656;
			
			// aapt resource value: 0x7f040051
			public const int Widget_Controller_3_3 = 2130968657;
			
			// aapt resource value: 0x7f040052
			public const int Widget_Controller_3_4 = 2130968658;
			
			// aapt resource value: 0x7f040053
			public const int Widget_Controller_4_1 = 2130968659;
			
			// aapt resource value: 0x7f040054
			public const int Widget_Controller_4_2 = 2130968660;
			
			// aapt resource value: 0x7f040055
			public const int Widget_Controller_4_3 = 2130968661;
			
			// aapt resource value: 0x7f040056
			public const int Widget_Controller_4_4 = 2130968662;
			
			// aapt resource value: 0x7f040067
			public const int widget_fourbyfour = 2130968679;
			
			// aapt resource value: 0x7f040068
			public const int widget_fourbyone = 2130968680;
			
			// aapt resource value: 0x7f040069
			public const int widget_fourbythree = 2130968681;
			
			// aapt resource value: 0x7f04006a
			public const int widget_fourbytwo = 2130968682;
			
			// aapt resource value: 0x7f040057
			public const int Widget_Invalid = 2130968663;
			
			// aapt resource value: 0x7f04006b
			public const int widget_mini = 2130968683;
			
			// aapt resource value: 0x7f040063
			public const int Widget_no_drag_area = 2130968675;
			
			// aapt resource value: 0x7f04006c
			public const int widget_onebyfour = 2130968684;
			
			// aapt resource value: 0x7f04006d
			public const int widget_onebythree = 2130968685;
			
			// aapt resource value: 0x7f04006e
			public const int widget_onebytwo = 2130968686;
			
			// aapt resource value: 0x7f04006f
			public const int widget_threebyfour = 2130968687;
			
			// aapt resource value: 0x7f040070
			public const int widget_threebyone = 2130968688;
			
			// aapt resource value: 0x7f040071
			public const int widget_threebythree = 2130968689;
			
			// aapt resource value: 0x7f040072
			public const int widget_threebytwo = 2130968690;
			
			// aapt resource value: 0x7f040073
			public const int widget_twobyfour = 2130968691;
			
			// aapt resource value: 0x7f040074
			public const int widget_twobyone = 2130968692;
			
			// aapt resource value: 0x7f040075
			public const int widget_twobythree = 2130968693;
			
			// aapt resource value: 0x7f040076
			public const int widget_twobytwo = 2130968694;
			
			// aapt resource value: 0x7f040058
			public const int Widget_Unconfigured = 2130968664;
			
			// aapt resource value: 0x7f040077
			public const int wifi_item_0 = 2130968695;
			
			// aapt resource value: 0x7f040078
			public const int wifi_item_1 = 2130968696;
			
			// aapt resource value: 0x7f040079
			public const int wificonfirmation = 2130968697;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class Mipmap {
			
			// aapt resource value: 0x7f030000
			public const int ic_launcher = 2130903040;
			
			static Mipmap() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f07001f
			public const int ApplicationName = 2131165215;
			
			// aapt resource value: 0x7f07001e
			public const int Hello = 2131165214;
			
			// aapt resource value: 0x7f07000b
			public const int abc_action_bar_home_description = 2131165195;
			
			// aapt resource value: 0x7f07000c
			public const int abc_action_bar_home_description_format = 2131165196;
			
			// aapt resource value: 0x7f07000d
			public const int abc_action_bar_home_subtitle_description_format = 2131165197;
			
			// aapt resource value: 0x7f07000e
			public const int abc_action_bar_up_description = 2131165198;
			
			// aapt resource value: 0x7f07000f
			public const int abc_action_menu_overflow_description = 2131165199;
			
			// aapt resource value: 0x7f070010
			public const int abc_action_mode_done = 2131165200;
			
			// aapt resource value: 0x7f070011
			public const int abc_activity_chooser_view_see_all = 2131165201;
			
			// aapt resource value: 0x7f070012
			public const int abc_activitychooserview_choose_application = 2131165202;
			
			// aapt resource value: 0x7f070013
			public const int abc_search_hint = 2131165203;
			
			// aapt resource value: 0x7f070014
			public const int abc_searchview_description_clear = 2131165204;
			
			// aapt resource value: 0x7f070015
			public const int abc_searchview_description_query = 2131165205;
			
			// aapt resource value: 0x7f070016
			public const int abc_searchview_description_search = 2131165206;
			
			// aapt resource value: 0x7f070017
			public const int abc_searchview_description_submit = 2131165207;
			
			// aapt resource value: 0x7f070018
			public const int abc_searchview_description_voice = 2131165208;
			
			// aapt resource value: 0x7f070019
			public const int abc_shareactionprovider_share_with = 2131165209;
			
			// aapt resource value: 0x7f07001a
			public const int abc_shareactionprovider_share_with_application = 2131165210;
			
			// aapt resource value: 0x7f07001b
			public const int abc_toolbar_collapse_description = 2131165211;
			
			// aapt resource value: 0x7f07001d
			public const int appbar_scrolling_view_behavior = 2131165213;
			
			// aapt resource value: 0x7f070000
			public const int mr_media_route_button_content_description = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int mr_media_route_chooser_searching = 2131165185;
			
			// aapt resource value: 0x7f070002
			public const int mr_media_route_chooser_title = 2131165186;
			
			// aapt resource value: 0x7f070003
			public const int mr_media_route_controller_disconnect = 2131165187;
			
			// aapt resource value: 0x7f070004
			public const int mr_media_route_controller_no_info_available = 2131165188;
			
			// aapt resource value: 0x7f070005
			public const int mr_media_route_controller_pause = 2131165189;
			
			// aapt resource value: 0x7f070006
			public const int mr_media_route_controller_play = 2131165190;
			
			// aapt resource value: 0x7f070007
			public const int mr_media_route_controller_settings_description = 2131165191;
			
			// aapt resource value: 0x7f070008
			public const int mr_media_route_controller_stop = 2131165192;
						
			// aapt resource value: 0x7f070009
			public const int mr_system_route_name = 2131165193;
			
			// aapt resource value: 0x7f07000a
			public const int mr_user_route_category_name = 2131165194;
			
			// aapt resource value: 0x7f07001c
			public const int status_bar_notification_info_overflow = 2131165212;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public class Styleable {
			
			public static int[] SeekArc = new int[] {
					2130771971,
					2130771972,
					2130771973,
					2130771974,
					2130771975,
					2130771976,
					2130771977,
					2130771978,
					2130771979,
					2130771980,
					2130771981,
					2130771982,
					2130771983};
			
			// aapt resource value: 0
			public const int SeekArc_arcColor = 0;
			
			// aapt resource value: 1
			public const int SeekArc_clockwise = 1;
			
			// aapt resource value: 2
			public const int SeekArc_enabled = 2;
			
			// aapt resource value: 3
			public const int SeekArc_gradientEnabled = 3;
			
			// aapt resource value: 4
			public const int SeekArc_max = 4;
			
			// aapt resource value: 5
			public const int SeekArc_progress = 5;
			
			// aapt resource value: 6
			public const int SeekArc_progressColor = 6;
			
			// aapt resource value: 7
			public const int SeekArc_progressEnabled = 7;
			
			// aapt resource value: 8
			public const int SeekArc_rotation = 8;
			
			// aapt resource value: 9
			public const int SeekArc_roundedEdges = 9;
			
			// aapt resource value: 10
			public const int SeekArc_startAngle = 10;
			
			// aapt resource value: 11
			public const int SeekArc_sweepAngle = 11;
			
			// aapt resource value: 12
			public const int SeekArc_touchInside = 12;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
