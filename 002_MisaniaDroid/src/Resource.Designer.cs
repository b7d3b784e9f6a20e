#pragma warning disable 1591

namespace Misania.Droid {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public partial class Resource {
        
        public class Drawable {
            
            // aapt resource value: 0x7f020000
            public const int divider = 2130837504;
            
            // aapt resource value: 0x7f020001
            public const int map_meppel = 2130837505;
            
            // aapt resource value: 0x7f020002
            public const int map_pin = 2130837506;
            
            // aapt resource value: 0x7f020003
            public const int map_zwolle = 2130837507;
            
            static Drawable() {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable() {
            }
        }
        
        public class Id {
            public const int ALT = 2131427392;
            
            public const int CTRL = 2131427393;
            
            public const int FUNCTION = 2131427394;
            
            public const int META = 2131427395;
            
            public const int MvvmCrossTagId = 2131427358;
            
            public const int MvxBindingTagUnique = 2131427359;
            
            public const int SHIFT = 2131427396;
            
            public const int SYM = 2131427397;
            
            public const int ToolBarActionBar = 2131427513;
            
            public const int action0 = 2131427576;
            
            public const int action_bar = 2131427465;
            
            public const int action_bar_activity_content = 2131427329;
            
            public const int action_bar_container = 2131427464;
            
            public const int action_bar_root = 2131427460;
            
            public const int action_bar_spinner = 2131427330;
            
            public const int action_bar_subtitle = 2131427432;
            
            public const int action_bar_title = 2131427431;
            
            public const int action_container = 2131427573;
            
            public const int action_context_bar = 2131427466;
            
            public const int action_divider = 2131427580;
            
            public const int action_image = 2131427574;
            
            public const int action_menu_divider = 2131427331;
            
            public const int action_menu_presenter = 2131427332;
            
            public const int action_mode_bar = 2131427462;
            
            public const int action_mode_bar_stub = 2131427461;
            
            public const int action_mode_close_button = 2131427433;
            
            public const int action_text = 2131427575;
            
            public const int actions = 2131427589;
            
            public const int activity_chooser_view_content = 2131427434;
            
            public const int add = 2131427381;
            
            public const int adjust_height = 2131427365;
            
            public const int adjust_width = 2131427366;
            
            public const int alertTitle = 2131427453;
            
            public const int all = 2131427423;
            
            public const int always = 2131427398;
            
            public const int appbar = 2131427506;
            
            public const int async = 2131427427;
            
            public const int auto = 2131427370;
            
            public const int backdrop = 2131427565;
            
            public const int beginning = 2131427389;
            
            public const int bindableWebView = 2131427511;
            
            public const int blocking = 2131427428;
            
            public const int bottom = 2131427403;
            
            public const int button1 = 2131427534;
            
            public const int buttonPanel = 2131427440;
            
            public const int button_add_response = 2131427549;
            
            public const int button_attachment = 2131427544;
            
            public const int button_login = 2131427554;
            
            public const int button_refresh = 2131427550;
            
            public const int button_send = 2131427545;
            
            public const int button_update = 2131427558;
            
            public const int calligraphy_tag_id = 2131427357;
            
            public const int cancel_action = 2131427577;
            
            public const int center = 2131427410;
            
            public const int center_horizontal = 2131427411;
            
            public const int center_vertical = 2131427412;
            
            public const int checkbox = 2131427456;
            
            public const int chronometer = 2131427585;
            
            public const int clip_horizontal = 2131427419;
            
            public const int clip_vertical = 2131427420;
            
            public const int collapseActionView = 2131427399;
            
            public const int collapsing_toolbar = 2131427507;
            
            public const int container = 2131427486;
            
            public const int contentPanel = 2131427443;
            
            public const int content_frame = 2131427482;
            
            public const int coordinator = 2131427487;
            
            public const int custom = 2131427450;
            
            public const int customPanel = 2131427449;
            
            public const int dark = 2131427371;
            
            public const int decor_content_parent = 2131427463;
            
            public const int default_activity_button = 2131427437;
            
            public const int design_bottom_sheet = 2131427489;
            
            public const int design_menu_item_action_area = 2131427496;
            
            public const int design_menu_item_action_area_stub = 2131427495;
            
            public const int design_menu_item_text = 2131427494;
            
            public const int design_navigation_view = 2131427493;
            
            public const int disableHome = 2131427375;
            
            public const int drawer_layout = 2131427480;
            
            public const int editTextDepartment = 2131427520;
            
            public const int editTextElse = 2131427526;
            
            public const int editTextEmail = 2131427531;
            
            public const int editTextInputDate = 2131427518;
            
            public const int editTextName = 2131427529;
            
            public const int editTextPhone = 2131427533;
            
            public const int editTextTip = 2131427522;
            
            public const int editTextTop = 2131427524;
            
            public const int edit_query = 2131427467;
            
            public const int end = 2131427390;
            
            public const int end_padder = 2131427591;
            
            public const int enterAlways = 2131427405;
            
            public const int enterAlwaysCollapsed = 2131427406;
            
            public const int exitUntilCollapsed = 2131427407;
            
            public const int expand_activities_button = 2131427435;
            
            public const int expanded_menu = 2131427455;
            
            public const int fill = 2131427421;
            
            public const int fill_horizontal = 2131427422;
            
            public const int fill_vertical = 2131427413;
            
            public const int @fixed = 2131427425;
            
            public const int forever = 2131427429;
            
            public const int ghost_view = 2131427338;
            
            public const int home = 2131427333;
            
            public const int homeAsUp = 2131427376;
            
            public const int hybrid = 2131427360;
            
            public const int icon = 2131427439;
            
            public const int icon_group = 2131427590;
            
            public const int icon_only = 2131427367;
            
            public const int ifRoom = 2131427400;
            
            public const int image = 2131427436;
            
            public const int imageMap = 2131427500;
            
            public const int imageView1 = 2131427498;
            
            public const int imageView4 = 2131427595;
            
            public const int imageViewPoweredByIDS = 2131427594;
            
            public const int image_view_play_icon = 2131427566;
            
            public const int image_view_row_icon = 2131427502;
            
            public const int info = 2131427586;
            
            public const int input_email = 2131427540;
            
            public const int input_message = 2131427542;
            
            public const int input_name = 2131427539;
            
            public const int input_password = 2131427553;
            
            public const int input_subject = 2131427541;
            
            public const int italic = 2131427430;
            
            public const int item_touch_helper_previous_elevation = 2131427328;
            
            public const int label_author = 2131427560;
            
            public const int label_date = 2131427561;
            
            public const int label_last_updated = 2131427547;
            
            public const int label_message = 2131427536;
            
            public const int label_text = 2131427562;
            
            public const int label_title = 2131427556;
            
            public const int label_version = 2131427557;
            
            public const int largeLabel = 2131427485;
            
            public const int layout_video_text = 2131427567;
            
            public const int left = 2131427414;
            
            public const int light = 2131427372;
            
            public const int line1 = 2131427351;
            
            public const int line3 = 2131427352;
            
            public const int linearLayout1 = 2131427592;
            
            public const int linearLayout2 = 2131427593;
            
            public const int listMode = 2131427373;
            
            public const int list_attachments = 2131427563;
            
            public const int list_feedback_messages = 2131427551;
            
            public const int list_item = 2131427438;
            
            public const int loadingImage = 2131427571;
            
            public const int loadingProgressBar = 2131427569;
            
            public const int loadingProgressWheel = 2131427572;
            
            public const int main_content = 2131427505;
            
            public const int main_frame = 2131427481;
            
            public const int masked = 2131427599;
            
            public const int media_actions = 2131427579;
            
            public const int message = 2131427597;
            
            public const int middle = 2131427391;
            
            public const int mini = 2131427424;
            
            public const int multiply = 2131427382;
            
            public const int my_recycler_view = 2131427504;
            
            public const int nav_contact = 2131427603;
            
            public const int nav_items = 2131427600;
            
            public const int nav_news = 2131427601;
            
            public const int nav_over_de_app = 2131427606;
            
            public const int nav_tips_tops = 2131427605;
            
            public const int nav_video = 2131427602;
            
            public const int nav_visiting_hours = 2131427604;
            
            public const int navigation_frame = 2131427483;
            
            public const int navigation_header_container = 2131427492;
            
            public const int navigation_view = 2131427501;
            
            public const int never = 2131427401;
            
            public const int none = 2131427361;
            
            public const int normal = 2131427362;
            
            public const int notification_background = 2131427588;
            
            public const int notification_main_column = 2131427582;
            
            public const int notification_main_column_container = 2131427581;
            
            public const int parallax = 2131427417;
            
            public const int parentPanel = 2131427442;
            
            public const int parent_matrix = 2131427339;
            
            public const int pin = 2131427418;
            
            public const int progress_circular = 2131427334;
            
            public const int progress_horizontal = 2131427335;
            
            public const int radio = 2131427458;
            
            public const int recyclerView = 2131427499;
            
            public const int refresher = 2131427503;
            
            public const int relativeLayout = 2131427512;
            
            public const int relativeLayout1 = 2131427515;
            
            public const int right = 2131427415;
            
            public const int right_icon = 2131427587;
            
            public const int right_side = 2131427583;
            
            public const int satellite = 2131427363;
            
            public const int save_image_matrix = 2131427340;
            
            public const int save_non_transition_alpha = 2131427341;
            
            public const int save_scale_type = 2131427342;
            
            public const int screen = 2131427383;
            
            public const int scroll = 2131427408;
            
            public const int scrollIndicatorDown = 2131427448;
            
            public const int scrollIndicatorUp = 2131427444;
            
            public const int scrollView = 2131427445;
            
            public const int scrollView1 = 2131427514;
            
            public const int scrollable = 2131427426;
            
            public const int search_badge = 2131427469;
            
            public const int search_bar = 2131427468;
            
            public const int search_button = 2131427470;
            
            public const int search_close_btn = 2131427475;
            
            public const int search_edit_frame = 2131427471;
            
            public const int search_go_btn = 2131427477;
            
            public const int search_mag_icon = 2131427472;
            
            public const int search_plate = 2131427473;
            
            public const int search_src_text = 2131427474;
            
            public const int search_voice_btn = 2131427478;
            
            public const int select_dialog_listview = 2131427479;
            
            public const int shortcut = 2131427457;
            
            public const int showCustom = 2131427377;
            
            public const int showHome = 2131427378;
            
            public const int showTitle = 2131427379;
            
            public const int smallLabel = 2131427484;
            
            public const int snackbar_action = 2131427491;
            
            public const int snackbar_text = 2131427490;
            
            public const int snap = 2131427409;
            
            public const int spacer = 2131427441;
            
            public const int split_action_bar = 2131427336;
            
            public const int src_atop = 2131427384;
            
            public const int src_in = 2131427385;
            
            public const int src_over = 2131427386;
            
            public const int standard = 2131427368;
            
            public const int start = 2131427416;
            
            public const int status_bar_latest_event_content = 2131427578;
            
            public const int submenuarrow = 2131427459;
            
            public const int submit_area = 2131427476;
            
            public const int tabMode = 2131427374;
            
            public const int tag_transition_group = 2131427353;
            
            public const int terrain = 2131427364;
            
            public const int text = 2131427354;
            
            public const int text2 = 2131427355;
            
            public const int textSpacerNoButtons = 2131427447;
            
            public const int textSpacerNoTitle = 2131427446;
            
            public const int textView1 = 2131427509;
            
            public const int textView2 = 2131427510;
            
            public const int textViewDepartment = 2131427519;
            
            public const int textViewEmail = 2131427530;
            
            public const int textViewInfo = 2131427527;
            
            public const int textViewInputDate = 2131427517;
            
            public const int textViewIntro = 2131427516;
            
            public const int textViewName = 2131427528;
            
            public const int textViewOpmerking = 2131427525;
            
            public const int textViewPhone = 2131427532;
            
            public const int textViewStatus = 2131427570;
            
            public const int textViewTip = 2131427521;
            
            public const int textViewTop = 2131427523;
            
            public const int text_duration = 2131427568;
            
            public const int text_headline = 2131427552;
            
            public const int text_input_password_toggle = 2131427497;
            
            public const int text_view_title = 2131427564;
            
            public const int textinput_counter = 2131427348;
            
            public const int textinput_error = 2131427349;
            
            public const int time = 2131427584;
            
            public const int title = 2131427356;
            
            public const int titleDividerNoCustom = 2131427454;
            
            public const int title_template = 2131427452;
            
            public const int toolbar = 2131427508;
            
            public const int toolbar_title_text = 2131427596;
            
            public const int top = 2131427404;
            
            public const int topPanel = 2131427451;
            
            public const int touch_outside = 2131427488;
            
            public const int transition_current_scene = 2131427343;
            
            public const int transition_layout_save = 2131427344;
            
            public const int transition_position = 2131427345;
            
            public const int transition_scene_layoutid_cache = 2131427346;
            
            public const int transition_transform = 2131427347;
            
            public const int uniform = 2131427387;
            
            public const int up = 2131427337;
            
            public const int useLogo = 2131427380;
            
            public const int view_header = 2131427555;
            
            public const int view_offset_helper = 2131427350;
            
            public const int visible = 2131427598;
            
            public const int web_update_details = 2131427559;
            
            public const int webviewVisiting = 2131427535;
            
            public const int wide = 2131427369;
            
            public const int withText = 2131427402;
            
            public const int wrap_content = 2131427388;
            
            public const int wrapper_attachments = 2131427543;
            
            public const int wrapper_feedback = 2131427538;
            
            public const int wrapper_feedback_scroll = 2131427537;
            
            public const int wrapper_messages = 2131427546;
            
            public const int wrapper_messages_buttons = 2131427548;
            
            static Id() {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Id() {
            }
        }
        
        public class Integer {
            
            public const int abc_config_activityDefaultDur = 2131230721;
            
            public const int abc_config_activityShortDur = 2131230722;
            
            public const int cancel_button_image_alpha = 2131230723;
            
            public const int config_tooltipAnimTime = 2131230724;
            
            public const int design_snackbar_text_max_lines = 2131230725;
            
            public const int app_bar_elevation_anim_duration = 2131230726;
            
            public const int bottom_sheet_slide_duration = 2131230727;
            
            public const int hide_password_duration = 2131230728;
            
            public const int show_password_duration = 2131230729;
            
            public const int status_bar_notification_info_maxnum = 2131230730;
            
            public const int google_play_services_version = 2131230720;
            
            static Integer() {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Integer() {
            }
        }
        
        public class Layout {
            
            public const int abc_action_bar_title_item = 2130968576;
            
            public const int abc_action_bar_up_container = 2130968577;
            
            public const int abc_action_menu_item_layout = 2130968578;
            
            public const int abc_action_menu_layout = 2130968579;
            
            public const int abc_action_mode_bar = 2130968580;
            
            public const int abc_action_mode_close_item_material = 2130968581;
            
            public const int abc_activity_chooser_view = 2130968582;
            
            public const int abc_activity_chooser_view_list_item = 2130968583;
            
            public const int abc_alert_dialog_button_bar_material = 2130968584;
            
            public const int abc_alert_dialog_material = 2130968585;
            
            public const int abc_alert_dialog_title_material = 2130968586;
            
            public const int abc_dialog_title_material = 2130968587;
            
            public const int abc_expanded_menu_layout = 2130968588;
            
            public const int abc_list_menu_item_checkbox = 2130968589;
            
            public const int abc_list_menu_item_icon = 2130968590;
            
            public const int abc_list_menu_item_layout = 2130968591;
            
            public const int abc_list_menu_item_radio = 2130968592;
            
            public const int abc_popup_menu_header_item_layout = 2130968593;
            
            public const int abc_popup_menu_item_layout = 2130968594;
            
            public const int abc_screen_content_include = 2130968595;
            
            public const int abc_screen_simple = 2130968596;
            
            public const int abc_screen_simple_overlay_action_mode = 2130968597;
            
            public const int abc_screen_toolbar = 2130968598;
            
            public const int abc_search_dropdown_item_icons_2line = 2130968599;
            
            public const int abc_search_view = 2130968600;
            
            public const int abc_select_dialog_material = 2130968601;
            
            public const int activity_main = 2130968602;

            public const int design_bottom_navigation_item = 2130968603;
            
            public const int design_bottom_sheet_dialog = 2130968604;
            
            public const int design_layout_snackbar = 2130968605;
            
            public const int design_layout_snackbar_include = 2130968606;
            
            public const int design_layout_tab_icon = 2130968607;
            
            public const int design_layout_tab_text = 2130968608;
            
            public const int design_menu_item_action_area = 2130968609;
            
            public const int design_navigation_item = 2130968610;
            
            public const int design_navigation_item_header = 2130968611;
            
            public const int design_navigation_item_separator = 2130968612;
            
            public const int design_navigation_item_subheader = 2130968613;
            
            public const int design_navigation_menu = 2130968614;
            
            public const int design_navigation_menu_item = 2130968615;
            
            public const int design_text_input_password_icon = 2130968616;
            
            public const int fragment_contact = 2130968617;
            
            public const int fragment_map = 2130968618;
            
            public const int fragment_menu = 2130968619;
            
            public const int fragment_menu_header = 2130968620;
            
            public const int fragment_news = 2130968621;
            
            public const int fragment_news_detail = 2130968622;
            
            public const int fragment_over_de_app = 2130968623;
            
            public const int fragment_tiptop = 2130968624;
            
            public const int fragment_video = 2130968625;
            
            public const int fragment_visiting = 2130968626;
            
            public const int hockeyapp_activity_expiry_info = 2130968627;
            
            public const int hockeyapp_activity_feedback = 2130968628;
            
            public const int hockeyapp_activity_login = 2130968629;
            
            public const int hockeyapp_activity_update = 2130968630;
            
            public const int hockeyapp_fragment_update = 2130968631;
            
            public const int hockeyapp_view_feedback_message = 2130968632;
            
            public const int listitem_contact = 2130968633;
            
            public const int listitem_contactinfo = 2130968634;
            
            public const int listitem_news = 2130968635;
            
            public const int listitem_news_first = 2130968636;
            
            public const int listitem_video = 2130968637;
            
            public const int loading = 2130968638;
            
            public const int loadingimage = 2130968639;
            
            public const int loadingprogress = 2130968640;
            
            public const int notification_action = 2130968641;
            
            public const int notification_action_tombstone = 2130968642;
            
            public const int notification_media_action = 2130968643;
            
            public const int notification_media_cancel_action = 2130968644;
            
            public const int notification_template_big_media = 2130968645;
            
            public const int notification_template_big_media_custom = 2130968646;
            
            public const int notification_template_big_media_narrow = 2130968647;
            
            public const int notification_template_big_media_narrow_custom = 2130968648;
            
            public const int notification_template_custom_big = 2130968649;
            
            public const int notification_template_icon_group = 2130968650;
            
            public const int notification_template_lines_media = 2130968651;
            
            public const int notification_template_media = 2130968652;
            
            public const int notification_template_media_custom = 2130968653;
            
            public const int notification_template_part_chronometer = 2130968654;
            
            public const int notification_template_part_time = 2130968655;
            
            public const int select_dialog_item_material = 2130968656;
            
            public const int select_dialog_multichoice_material = 2130968657;
            
            public const int select_dialog_singlechoice_material = 2130968658;
            
            public const int SplashScreen = 2130968659;
            
            public const int support_simple_spinner_dropdown_item = 2130968660;
            
            public const int toolbar_actionbar = 2130968661;
            
            public const int tooltip = 2130968662;
            
            static Layout() {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Layout() {
            }
        }
        
        public class Menu {
            
            // aapt resource value: 0x7f0e0000
            public const int navigation_drawer = 2131623936;
            
            static Menu() {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Menu() {
            }
        }
        
        public class Mipmap {
            
            public const int Icon = 2130903040;
            
            static Mipmap() {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Mipmap() {
            }
        }
        
        public class String {
            
            public const int DefaultTextFont = 2131165322;
            
            public const int ListItemFont = 2131165324;

            public const int MenuItemActiveFont = 2131165323;
            
            public const int SubHeaderFont = 2131165321;
            
            public const int abc_action_bar_home_description = 2131165208;
            
            public const int abc_action_bar_up_description = 2131165209;
            
            public const int abc_action_menu_overflow_description = 2131165210;
            
            public const int abc_action_mode_done = 2131165211;
            
            public const int abc_activity_chooser_view_see_all = 2131165212;
            
            public const int abc_activitychooserview_choose_application = 2131165213;
            
            public const int abc_capital_off = 2131165214;
            
            public const int abc_capital_on = 2131165215;
            
            public const int abc_font_family_body_1_material = 2131165226;
            
            public const int abc_font_family_body_2_material = 2131165227;
            
            public const int abc_font_family_button_material = 2131165228;
            
            public const int abc_font_family_caption_material = 2131165229;
            
            public const int abc_font_family_display_1_material = 2131165230;
            
            public const int abc_font_family_display_2_material = 2131165231;
            
            public const int abc_font_family_display_3_material = 2131165232;
            
            public const int abc_font_family_display_4_material = 2131165233;
            
            public const int abc_font_family_headline_material = 2131165234;
            
            public const int abc_font_family_menu_material = 2131165235;
            
            public const int abc_font_family_subhead_material = 2131165236;
            
            public const int abc_font_family_title_material = 2131165237;
            
            public const int abc_search_hint = 2131165216;
            
            public const int abc_searchview_description_clear = 2131165217;
            
            public const int abc_searchview_description_query = 2131165218;
            
            public const int abc_searchview_description_search = 2131165219;
            
            public const int abc_searchview_description_submit = 2131165220;
            
            public const int abc_searchview_description_voice = 2131165221;
            
            public const int abc_shareactionprovider_share_with = 2131165222;
            
            public const int abc_shareactionprovider_share_with_application = 2131165223;
            
            public const int abc_toolbar_collapse_description = 2131165224;
            
            public const int app_name = 2131165325;
            
            public const int appbar_scrolling_view_behavior = 2131165238;
            
            public const int bottom_sheet_behavior = 2131165239;
            
            public const int character_counter_pattern = 2131165240;
            
            public const int common_google_play_services_enable_button = 2131165192;
            
            public const int common_google_play_services_enable_text = 2131165193;
            
            public const int common_google_play_services_enable_title = 2131165194;
            
            public const int common_google_play_services_install_button = 2131165195;
            
            public const int common_google_play_services_install_text = 2131165196;
            
            public const int common_google_play_services_install_title = 2131165197;
            
            public const int common_google_play_services_notification_ticker = 2131165198;
            
            public const int common_google_play_services_unknown_issue = 2131165191;
            
            public const int common_google_play_services_unsupported_text = 2131165199;
            
            public const int common_google_play_services_update_button = 2131165200;
            
            public const int common_google_play_services_update_text = 2131165201;
            
            public const int common_google_play_services_update_title = 2131165202;
            
            public const int common_google_play_services_updating_text = 2131165203;
            
            public const int common_google_play_services_wear_update_text = 2131165204;
            
            public const int common_open_on_phone = 2131165205;
            
            public const int common_signin_button_text = 2131165206;
            
            public const int common_signin_button_text_long = 2131165207;
            
            public const int default_web_client_id = 2131165186;
            
            public const int drawer_close = 2131165327;
            
            public const int drawer_open = 2131165326;
            
            public const int fab_scroll_shrink_grow_autohide_behavior = 2131165248;
            
            public const int fab_scroll_translation_autohide_behavior = 2131165249;
            
            public const int firebase_database_url = 2131165187;
            
            public const int gcm_defaultSenderId = 2131165184;
            
            public const int google_api_key = 2131165188;
            
            public const int google_app_id = 2131165185;
            
            public const int google_crash_reporting_api_key = 2131165189;
            
            public const int google_storage_bucket = 2131165190;
            
            public const int hockeyapp_crash_dialog_app_name_fallback = 2131165250;
            
            public const int hockeyapp_crash_dialog_message = 2131165251;
            
            public const int hockeyapp_crash_dialog_negative_button = 2131165252;
            
            public const int hockeyapp_crash_dialog_neutral_button = 2131165253;
            
            public const int hockeyapp_crash_dialog_positive_button = 2131165254;
            
            public const int hockeyapp_crash_dialog_title = 2131165255;
            
            public const int hockeyapp_dialog_error_message = 2131165256;
            
            public const int hockeyapp_dialog_error_title = 2131165257;
            
            public const int hockeyapp_dialog_negative_button = 2131165258;
            
            public const int hockeyapp_dialog_positive_button = 2131165259;
            
            public const int hockeyapp_download_failed_dialog_message = 2131165260;
            
            public const int hockeyapp_download_failed_dialog_negative_button = 2131165261;
            
            public const int hockeyapp_download_failed_dialog_positive_button = 2131165262;
            
            public const int hockeyapp_download_failed_dialog_title = 2131165263;
            
            public const int hockeyapp_error_no_network_message = 2131165264;
            
            public const int hockeyapp_expiry_info_text = 2131165265;
            
            public const int hockeyapp_expiry_info_title = 2131165266;
            
            public const int hockeyapp_feedback_attach_file = 2131165267;
            
            public const int hockeyapp_feedback_attach_picture = 2131165268;
            
            public const int hockeyapp_feedback_attachment_button_text = 2131165269;
            
            public const int hockeyapp_feedback_attachment_error = 2131165270;
            
            public const int hockeyapp_feedback_attachment_loading = 2131165271;
            
            public const int hockeyapp_feedback_email_hint = 2131165272;
            
            public const int hockeyapp_feedback_failed_text = 2131165273;
            
            public const int hockeyapp_feedback_failed_title = 2131165274;
            
            public const int hockeyapp_feedback_fetching_feedback_text = 2131165275;
            
            public const int hockeyapp_feedback_generic_error = 2131165276;
            
            public const int hockeyapp_feedback_last_updated_text = 2131165277;
            
            public const int hockeyapp_feedback_max_attachments_allowed = 2131165278;
            
            public const int hockeyapp_feedback_message_hint = 2131165279;
            
            public const int hockeyapp_feedback_name_hint = 2131165280;
            
            public const int hockeyapp_feedback_refresh_button_text = 2131165281;
            
            public const int hockeyapp_feedback_response_button_text = 2131165282;
            
            public const int hockeyapp_feedback_select_file = 2131165283;
            
            public const int hockeyapp_feedback_select_picture = 2131165284;
            
            public const int hockeyapp_feedback_send_button_text = 2131165285;
            
            public const int hockeyapp_feedback_send_generic_error = 2131165286;
            
            public const int hockeyapp_feedback_send_network_error = 2131165287;
            
            public const int hockeyapp_feedback_sending_feedback_text = 2131165288;
            
            public const int hockeyapp_feedback_subject_hint = 2131165289;
            
            public const int hockeyapp_feedback_title = 2131165290;
            
            public const int hockeyapp_feedback_validate_email_empty = 2131165291;
            
            public const int hockeyapp_feedback_validate_email_error = 2131165292;
            
            public const int hockeyapp_feedback_validate_name_error = 2131165293;
            
            public const int hockeyapp_feedback_validate_subject_error = 2131165294;
            
            public const int hockeyapp_feedback_validate_text_error = 2131165295;
            
            public const int hockeyapp_login_email_hint = 2131165296;
            
            public const int hockeyapp_login_headline_text = 2131165297;
            
            public const int hockeyapp_login_headline_text_email_only = 2131165298;
            
            public const int hockeyapp_login_login_button_text = 2131165299;
            
            public const int hockeyapp_login_missing_credentials_toast = 2131165300;
            
            public const int hockeyapp_login_password_hint = 2131165301;
            
            public const int hockeyapp_paint_dialog_message = 2131165302;
            
            public const int hockeyapp_paint_dialog_negative_button = 2131165303;
            
            public const int hockeyapp_paint_dialog_neutral_button = 2131165304;
            
            public const int hockeyapp_paint_dialog_positive_button = 2131165305;
            
            public const int hockeyapp_paint_indicator_toast = 2131165306;
            
            public const int hockeyapp_paint_menu_clear = 2131165307;
            
            public const int hockeyapp_paint_menu_save = 2131165308;
            
            public const int hockeyapp_paint_menu_undo = 2131165309;
            
            public const int hockeyapp_permission_dialog_negative_button = 2131165310;
            
            public const int hockeyapp_permission_dialog_positive_button = 2131165311;
            
            public const int hockeyapp_permission_update_message = 2131165312;
            
            public const int hockeyapp_permission_update_title = 2131165313;
            
            public const int hockeyapp_update_button = 2131165314;
            
            public const int hockeyapp_update_dialog_message = 2131165315;
            
            public const int hockeyapp_update_dialog_negative_button = 2131165316;
            
            public const int hockeyapp_update_dialog_positive_button = 2131165317;
            
            public const int hockeyapp_update_dialog_title = 2131165318;
            
            public const int hockeyapp_update_mandatory_toast = 2131165319;
            
            public const int hockeyapp_update_version_details_label = 2131165320;
            
            public const int library_name = 2131165247;
            
            public const int password_toggle_content_description = 2131165241;
            
            public const int path_password_eye = 2131165242;
            
            public const int path_password_eye_mask_strike_through = 2131165243;
            
            public const int path_password_eye_mask_visible = 2131165244;
            
            public const int path_password_strike_through = 2131165245;
            
            public const int search_menu_title = 2131165225;
            
            public const int status_bar_notification_info_overflow = 2131165246;
            
            public const int tip_top_input = 2131165329;
            
            public const int tip_top_introduction = 2131165328;
            
            static String() {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private String() {
            }
        }
    }
}
#pragma warning restore 1591
