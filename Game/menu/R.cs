/*
 * Holds a flat table of public static string fields in the menu namespace, grouped by name prefix
 * such as common_, factory_, gunshop_, num_ and letter_. Most fields store text identical to their
 * own identifier, so other code can name an entry through a member the compiler checks instead of
 * a loose literal. Where the stored text contains a character that cannot appear in a C#
 * identifier, the field name swaps it for a double underscore plus a letter, while the value keeps
 * the real character. The class has no methods: each field simply gets its inline initializer
 * value before first use.
 */
using System;

namespace menu
{
	/// <summary>
	/// Static, so it cannot be instantiated and each member is reached as R.name. The fields are
	/// neither const nor readonly, so any code can assign a new string to one, and every later read
	/// sees that value. Because they are not constants, they cannot be used as switch case labels,
	/// attribute arguments or optional parameter defaults; compare them with == or string.Equals
	/// instead.
	/// </summary>
	public static class R{
	/// <summary>
	/// A field's name and its stored text are independent. Renaming common_add to commonAdd still
	/// yields "common_add", but editing the quoted text changes what every reader of the field
	/// receives. Keep name and value in step unless a different text is intended.
	/// </summary>
	public static String common_add="common_add" ;
	public static String common_add_press="common_add_press" ;
	public static String common_back="common_back" ;
	public static String common_back_arrow="common_back_arrow" ;
	public static String common_back_press="common_back_press" ;
	/// <summary>
	/// The base, _light and _press fields share one stem but are separate members. Adding another
	/// variant of the same stem means declaring a new field; no value is derived from another.
	/// </summary>
	public static String common_ball="common_ball" ;
	public static String common_ball_light="common_ball_light" ;
	public static String common_ball_press="common_ball_press" ;
	public static String common_bottom="common_bottom" ;
	public static String common_car_list="common_car_list" ;
	public static String common_coins_bar="common_coins_bar" ;
	public static String common_dollar_text="common_dollar_text" ;
	public static String common_free_diamond="common_free_diamond" ;
	public static String common_free_diamond_light="common_free_diamond_light" ;
	public static String common_free_diamond_press="common_free_diamond_press" ;
	public static String common_laser="common_laser" ;
	public static String common_m_text="common_m_text" ;
	public static String common_nitro_icon="common_nitro_icon" ;
	public static String common_percent_text="common_percent_text" ;
	public static String common_sale="common_sale" ;
	public static String common_shock_icon="common_shock_icon" ;
	public static String common_slash_text="common_slash_text" ;
	public static String common_top="common_top" ;
	public static String common_unlock_text="common_unlock_text" ;
	public static String common_x_text="common_x_text" ;
	public static String icon_lock="icon_lock" ;
	/// <summary>
	/// The num_0_ and num_1_ series each run through digits 0 to 9, so a digit's text is its prefix
	/// followed by that digit. For example, "num_1_" + 4 gives "num_1_4", the value of num_1_4. Any
	/// index outside 0 to 9 builds text that no field here holds.
	/// </summary>
	public static String num_0_0="num_0_0" ;
	public static String num_0_1="num_0_1" ;
	public static String num_0_2="num_0_2" ;
	public static String num_0_3="num_0_3" ;
	public static String num_0_4="num_0_4" ;
	public static String num_0_5="num_0_5" ;
	public static String num_0_6="num_0_6" ;
	public static String num_0_7="num_0_7" ;
	public static String num_0_8="num_0_8" ;
	public static String num_0_9="num_0_9" ;
	/// <summary>
	/// The second series repeats the first with 1 in place of 0 in the prefix. A name that mixes
	/// the two prefixes wrongly still compiles as a string but matches none of these values.
	/// </summary>
	public static String num_1_0="num_1_0" ;
	public static String num_1_1="num_1_1" ;
	public static String num_1_2="num_1_2" ;
	public static String num_1_3="num_1_3" ;
	public static String num_1_4="num_1_4" ;
	public static String num_1_5="num_1_5" ;
	public static String num_1_6="num_1_6" ;
	public static String num_1_7="num_1_7" ;
	public static String num_1_8="num_1_8" ;
	public static String num_1_9="num_1_9" ;
	/// <summary>
	/// The car_attr_ fields form their own prefix group. They sit between the num_ digits and the
	/// long factory_ run, so a search by prefix rather than by position finds them.
	/// </summary>
	public static String car_attr_bar="car_attr_bar" ;
	public static String car_attr_bar_add="car_attr_bar_add" ;
	public static String car_attr_bg="car_attr_bg" ;
	public static String car_attr_minus="car_attr_minus" ;
	public static String factory_attribute="factory_attribute" ;
	public static String factory_attribute_light="factory_attribute_light" ;
	/// <summary>
	/// Stems in the factory_ group are used exactly as written here. Their text has to equal
	/// whatever other code compares against, character for character.
	/// </summary>
	public static String factory_bianfuche="factory_bianfuche" ;
	public static String factory_btn_text_selecte="factory_btn_text_selecte" ;
	public static String factory_button="factory_button" ;
	public static String factory_button_press="factory_button_press" ;
	public static String factory_car_item="factory_car_item" ;
	public static String factory_car_item_equiped="factory_car_item_equiped" ;
	public static String factory_car_item_lock="factory_car_item_lock" ;
	public static String factory_car_item_select="factory_car_item_select" ;
	public static String factory_car_light="factory_car_light" ;
	public static String factory_car_sale="factory_car_sale" ;
	/// <summary>
	/// The connector series puts its index straight after the word with no separator: 1, 2 and 3.
	/// So "factory_connector" + 2 gives "factory_connector2", and 4 gives text with no matching
	/// field.
	/// </summary>
	public static String factory_connector1="factory_connector1" ;
	public static String factory_connector2="factory_connector2" ;
	public static String factory_connector3="factory_connector3" ;
	public static String factory_endless_text="factory_endless_text" ;
	public static String factory_gt="factory_gt" ;
	public static String factory_handling_text="factory_handling_text" ;
	public static String factory_humvee="factory_humvee" ;
	public static String factory_lack="factory_lack" ;
	public static String factory_lase_cannon_text="factory_lase_cannon_text" ;
	public static String factory_luhu="factory_luhu" ;
	public static String factory_mission_text="factory_mission_text" ;
	public static String factory_next_text="factory_next_text" ;
	public static String factory_nitro_icon="factory_nitro_icon" ;
	public static String factory_nitro_text="factory_nitro_text" ;
	public static String factory_pao1="factory_pao1" ;
	public static String factory_pao2="factory_pao2" ;
	public static String factory_polo="factory_polo" ;
	public static String factory_shock_icon="factory_shock_icon" ;
	public static String factory_shock_text="factory_shock_text" ;
	public static String factory_speed_text="factory_speed_text" ;
	public static String factory_upgrade="factory_upgrade" ;
	public static String factory_upgrade_disable="factory_upgrade_disable" ;
	/// <summary>
	/// The electricity series carries two index digits with no separator. The first runs 1 to 5 and
	/// the second 1 to 2, so first index 3 with second index 2 gives
	/// "factory_upgrade_electricity32". That makes ten fields in all.
	/// </summary>
	public static String factory_upgrade_electricity11="factory_upgrade_electricity11" ;
	public static String factory_upgrade_electricity12="factory_upgrade_electricity12" ;
	public static String factory_upgrade_electricity21="factory_upgrade_electricity21" ;
	public static String factory_upgrade_electricity22="factory_upgrade_electricity22" ;
	public static String factory_upgrade_electricity31="factory_upgrade_electricity31" ;
	public static String factory_upgrade_electricity32="factory_upgrade_electricity32" ;
	public static String factory_upgrade_electricity41="factory_upgrade_electricity41" ;
	public static String factory_upgrade_electricity42="factory_upgrade_electricity42" ;
	public static String factory_upgrade_electricity51="factory_upgrade_electricity51" ;
	public static String factory_upgrade_electricity52="factory_upgrade_electricity52" ;
	public static String factory_weight_text="factory_weight_text" ;
	public static String factory_yueye="factory_yueye" ;
	public static String achievement_for_get_icon="achievement_for_get_icon" ;
	public static String achievement_for_get_star="achievement_for_get_star" ;
	/// <summary>
	/// The buy_btn_ and buy_text_ fields are one of several buy_ runs. Further buy_ fields appear
	/// after the gunshop_ group, so the prefix is not confined to one block.
	/// </summary>
	public static String buy_btn_press="buy_btn_press" ;
	public static String buy_btn_style1="buy_btn_style1" ;
	public static String buy_btn_stype2="buy_btn_stype2" ;
	public static String buy_text_buy="buy_text_buy" ;
	public static String buy_text_equip="buy_text_equip" ;
	public static String buy_text_remove="buy_text_remove" ;
	public static String buy_text_unlock="buy_text_unlock" ;
	/// <summary>
	/// The twelve weapon stems used here, from ak47 to tar21, recur under gunshop_,
	/// gunshop_display_ and gunshop_..._text further down. A stem added to one group has no
	/// counterpart in the others unless a field is added there as well.
	/// </summary>
	public static String equip_ak47_text="equip_ak47_text" ;
	public static String equip_anaconda_text="equip_anaconda_text" ;
	public static String equip_benelli_m4_super_90_text="equip_benelli_m4_super_90_text" ;
	public static String equip_button="equip_button" ;
	public static String equip_button_modifyed="equip_button_modifyed" ;
	public static String equip_button_press="equip_button_press" ;
	public static String equip_connector="equip_connector" ;
	public static String equip_de_text="equip_de_text" ;
	public static String equip_gatling_text="equip_gatling_text" ;
	public static String equip_gun_power_bar="equip_gun_power_bar" ;
	public static String equip_m4a1_text="equip_m4a1_text" ;
	public static String equip_m60_text="equip_m60_text" ;
	public static String equip_m870_text="equip_m870_text" ;
	public static String equip_mp5_text="equip_mp5_text" ;
	public static String equip_p90_text="equip_p90_text" ;
	public static String equip_p99_text="equip_p99_text" ;
	public static String equip_showcar="equip_showcar" ;
	public static String equip_start_text="equip_start_text" ;
	public static String equip_tar21_text="equip_tar21_text" ;
	/// <summary>
	/// A field name cannot hold a comma or a minus sign. So num_discount__d stores "num_discount_,"
	/// and num_discount__g stores "num_discount_-". After the double underscore, the letter stands
	/// for the real character rather than for itself.
	/// </summary>
	public static String num_discount__d="num_discount_," ;
	public static String num_discount__g="num_discount_-" ;
	/// <summary>
	/// The plain digits 0 to 9 complete the discount set. A value such as 1,250 maps character by
	/// character to the fields for 1, the comma (num_discount__d), 2, 5 and 0.
	/// </summary>
	public static String num_discount_0="num_discount_0" ;
	public static String num_discount_1="num_discount_1" ;
	public static String num_discount_2="num_discount_2" ;
	public static String num_discount_3="num_discount_3" ;
	public static String num_discount_4="num_discount_4" ;
	public static String num_discount_5="num_discount_5" ;
	public static String num_discount_6="num_discount_6" ;
	public static String num_discount_7="num_discount_7" ;
	public static String num_discount_8="num_discount_8" ;
	public static String num_discount_9="num_discount_9" ;
	/// <summary>
	/// Digits 0 to 9 follow the usual prefix-plus-digit rule. Unlike the double-underscore fields,
	/// num_shop_d and num_shop_p use a single underscore and store the letters d and p literally.
	/// </summary>
	public static String num_shop_0="num_shop_0" ;
	public static String num_shop_1="num_shop_1" ;
	public static String num_shop_2="num_shop_2" ;
	public static String num_shop_3="num_shop_3" ;
	public static String num_shop_4="num_shop_4" ;
	public static String num_shop_5="num_shop_5" ;
	public static String num_shop_6="num_shop_6" ;
	public static String num_shop_7="num_shop_7" ;
	public static String num_shop_8="num_shop_8" ;
	public static String num_shop_9="num_shop_9" ;
	public static String num_shop_d="num_shop_d" ;
	public static String num_shop_p="num_shop_p" ;
	public static String shop_add="shop_add" ;
	public static String shop_add_free="shop_add_free" ;
	public static String shop_close="shop_close" ;
	public static String shop_close_press="shop_close_press" ;
	public static String shop_item_press="shop_item_press" ;
	public static String shop_sale="shop_sale" ;
	public static String shop_table="shop_table" ;
	public static String shop_title="shop_title" ;
	/// <summary>
	/// The bare weapon stems here match the twelve in the equip_ group. The same stems appear again
	/// with _text and display_ forms after the confirm_ fields.
	/// </summary>
	public static String gunshop_ak47="gunshop_ak47" ;
	public static String gunshop_anaconda="gunshop_anaconda" ;
	public static String gunshop_benelli_m4_super_90="gunshop_benelli_m4_super_90" ;
	public static String gunshop_de="gunshop_de" ;
	public static String gunshop_down_arrow="gunshop_down_arrow" ;
	public static String gunshop_equipped_text="gunshop_equipped_text" ;
	public static String gunshop_gatling="gunshop_gatling" ;
	public static String gunshop_gunlist="gunshop_gunlist" ;
	public static String gunshop_lock="gunshop_lock" ;
	public static String gunshop_m4a1="gunshop_m4a1" ;
	public static String gunshop_m60="gunshop_m60" ;
	public static String gunshop_m870="gunshop_m870" ;
	public static String gunshop_mp5="gunshop_mp5" ;
	public static String gunshop_new="gunshop_new" ;
	public static String gunshop_p90="gunshop_p90" ;
	public static String gunshop_p99="gunshop_p99" ;
	public static String gunshop_power_text_blue="gunshop_power_text_blue" ;
	public static String gunshop_power_text_yellow="gunshop_power_text_yellow" ;
	public static String gunshop_powerbar_bg="gunshop_powerbar_bg" ;
	public static String gunshop_powerbar_front="gunshop_powerbar_front" ;
	public static String gunshop_powerbar_red="gunshop_powerbar_red" ;
	public static String gunshop_powerbar_yellow="gunshop_powerbar_yellow" ;
	public static String gunshop_tar21="gunshop_tar21" ;
	public static String gunshop_unlockinmission_text="gunshop_unlockinmission_text" ;
	public static String gunshop_upgrade_btn="gunshop_upgrade_btn" ;
	public static String gunshop_upgrade_circle="gunshop_upgrade_circle" ;
	/// <summary>
	/// The flash frames are numbered 0 to 2 with one digit, so "gunshop_upgrade_flash_" + i matches
	/// a field only for i from 0 to 2.
	/// </summary>
	public static String gunshop_upgrade_flash_0="gunshop_upgrade_flash_0" ;
	public static String gunshop_upgrade_flash_1="gunshop_upgrade_flash_1" ;
	public static String gunshop_upgrade_flash_2="gunshop_upgrade_flash_2" ;
	public static String gunshop_upgrade_icon_bullet="gunshop_upgrade_icon_bullet" ;
	public static String gunshop_upgrade_press="gunshop_upgrade_press" ;
	/// <summary>
	/// upgrade_text_max shares its prefix with the upgrade_ fields at the end of the class but sits
	/// here among the gunshop_ entries. Searching by prefix has to cover the whole class.
	/// </summary>
	public static String upgrade_text_max="upgrade_text_max" ;
	public static String buy_buy_nitro_text="buy_buy_nitro_text" ;
	public static String buy_buy_shock_text="buy_buy_shock_text" ;
	public static String buy_confirm_quantity="buy_confirm_quantity" ;
	public static String buy_minus_text="buy_minus_text" ;
	public static String buy_minus_text_press="buy_minus_text_press" ;
	public static String buy_plus_text="buy_plus_text" ;
	public static String buy_plus_text_press="buy_plus_text_press" ;
	public static String buy_table="buy_table" ;
	/// <summary>
	/// The confirm_ fields are split into two runs: this one and confirm_cancel through
	/// confirm_table, just after factory_background. Both runs share the prefix, so neither is the
	/// complete set.
	/// </summary>
	public static String confirm_buy_text="confirm_buy_text" ;
	public static String confirm_cost_buy_text="confirm_cost_buy_text" ;
	public static String confirm_cost_finish_text="confirm_cost_finish_text" ;
	public static String confirm_cost_unlockcar_text="confirm_cost_unlockcar_text" ;
	public static String confirm_cost_unlockgun_text="confirm_cost_unlockgun_text" ;
	public static String confirm_cost_upgrade_lasergun="confirm_cost_upgrade_lasergun" ;
	public static String confirm_no_coin_text="confirm_no_coin_text" ;
	public static String confirm_no_glory_text="confirm_no_glory_text" ;
	public static String confirm_upgrade_box_text="confirm_upgrade_box_text" ;
	/// <summary>
	/// factory_background stands apart from the factory_ run above, between two confirm_ blocks.
	/// The table is not sorted by prefix across the class.
	/// </summary>
	public static String factory_background="factory_background" ;
	public static String buy_will_cost_text="buy_will_cost_text" ;
	public static String confirm_cancel="confirm_cancel" ;
	public static String confirm_cancel_press="confirm_cancel_press" ;
	public static String confirm_ok_text="confirm_ok_text" ;
	public static String confirm_press_light="confirm_press_light" ;
	public static String confirm_table="confirm_table" ;
	public static String eff_flas_star="eff_flas_star" ;
	/// <summary>
	/// This _text set and the display_ set below cover the same twelve weapon stems as the bare
	/// gunshop_ fields. Adding a weapon consistently means one field in each of the four weapon
	/// groups.
	/// </summary>
	public static String gunshop_ak47_text="gunshop_ak47_text" ;
	public static String gunshop_anaconda_text="gunshop_anaconda_text" ;
	public static String gunshop_benelli_m4_super_90_text="gunshop_benelli_m4_super_90_text" ;
	public static String gunshop_de_text="gunshop_de_text" ;
	public static String gunshop_display_ak47="gunshop_display_ak47" ;
	public static String gunshop_display_anaconda="gunshop_display_anaconda" ;
	public static String gunshop_display_benelli_m4_super_90="gunshop_display_benelli_m4_super_90" ;
	public static String gunshop_display_de="gunshop_display_de" ;
	public static String gunshop_display_gatling="gunshop_display_gatling" ;
	public static String gunshop_display_m4a1="gunshop_display_m4a1" ;
	public static String gunshop_display_m60="gunshop_display_m60" ;
	public static String gunshop_display_m870="gunshop_display_m870" ;
	public static String gunshop_display_mp5="gunshop_display_mp5" ;
	public static String gunshop_display_p90="gunshop_display_p90" ;
	public static String gunshop_display_p99="gunshop_display_p99" ;
	public static String gunshop_display_tar21="gunshop_display_tar21" ;
	public static String gunshop_gatling_text="gunshop_gatling_text" ;
	public static String gunshop_m4a1_text="gunshop_m4a1_text" ;
	public static String gunshop_m60_text="gunshop_m60_text" ;
	public static String gunshop_m870_text="gunshop_m870_text" ;
	public static String gunshop_mp5_text="gunshop_mp5_text" ;
	public static String gunshop_p90_text="gunshop_p90_text" ;
	public static String gunshop_p99_text="gunshop_p99_text" ;
	public static String gunshop_tar21_text="gunshop_tar21_text" ;
	public static String conduct_dialog_bg="conduct_dialog_bg" ;
	public static String conduct_ok="conduct_ok" ;
	public static String conduct_ok_light="conduct_ok_light" ;
	public static String shoot_down="shoot_down" ;
	public static String shoot_normal="shoot_normal" ;
	/// <summary>
	/// The tutorial_ fields are independent names. tutorial_arrow and tutorial_arrow_golden differ
	/// only by suffix, so a lookup built from the stem alone reaches the first one.
	/// </summary>
	public static String tutorial_arrow="tutorial_arrow" ;
	public static String tutorial_arrow_golden="tutorial_arrow_golden" ;
	public static String tutorial_bar="tutorial_bar" ;
	public static String tutorial_continue="tutorial_continue" ;
	public static String tutorial_continue_bg="tutorial_continue_bg" ;
	public static String tutorial_girl_half="tutorial_girl_half" ;
	public static String tutorial_knock_image="tutorial_knock_image" ;
	public static String tutorial_light_circle="tutorial_light_circle" ;
	public static String tutorial_num_of_bullet="tutorial_num_of_bullet" ;
	public static String tutorial_shake="tutorial_shake" ;
	public static String tutorial_skip="tutorial_skip" ;
	public static String tutorial_stable_line="tutorial_stable_line" ;
	public static String tutorial_zombie_des_dialog_arrow="tutorial_zombie_des_dialog_arrow" ;
	public static String white_circle="white_circle" ;
	public static String mission_bar_bg="mission_bar_bg" ;
	public static String mission_bar_complete="mission_bar_complete" ;
	public static String mission_bar_icon="mission_bar_icon" ;
	public static String mission_bar_light="mission_bar_light" ;
	public static String levelup_bg="levelup_bg" ;
	public static String levelup_light="levelup_light" ;
	public static String levelup_text_level="levelup_text_level" ;
	public static String levelup_text_up="levelup_text_up" ;
	public static String achievement_back="achievement_back" ;
	public static String achievement_back_press="achievement_back_press" ;
	/// <summary>
	/// Indexes 0 to 2 exist both for level_select_ and for level_select_lock_, so
	/// "level_select_lock_" + i matches a field only for i from 0 to 2.
	/// </summary>
	public static String level_select_0="level_select_0" ;
	public static String level_select_1="level_select_1" ;
	public static String level_select_2="level_select_2" ;
	public static String level_select_lock_0="level_select_lock_0" ;
	public static String level_select_lock_1="level_select_lock_1" ;
	public static String level_select_lock_2="level_select_lock_2" ;
	public static String level_select_unlock_btn="level_select_unlock_btn" ;
	public static String level_select_unlock_press="level_select_unlock_press" ;
	public static String level_select_unlock_text="level_select_unlock_text" ;
	/// <summary>
	/// Eight frames, 0 to 7, with single-digit indexes: "freecoins_anim_" + 7 gives
	/// "freecoins_anim_7", while 8 builds text no field holds.
	/// </summary>
	public static String freecoins_anim_0="freecoins_anim_0" ;
	public static String freecoins_anim_1="freecoins_anim_1" ;
	public static String freecoins_anim_2="freecoins_anim_2" ;
	public static String freecoins_anim_3="freecoins_anim_3" ;
	public static String freecoins_anim_4="freecoins_anim_4" ;
	public static String freecoins_anim_5="freecoins_anim_5" ;
	public static String freecoins_anim_6="freecoins_anim_6" ;
	public static String freecoins_anim_7="freecoins_anim_7" ;
	public static String freecoins_bg="freecoins_bg" ;
	public static String freecoins_bg_light="freecoins_bg_light" ;
	public static String freecoins_text="freecoins_text" ;
	/// <summary>
	/// The slot_ fields are split. These three are here, and slot_anim_ through slot_background
	/// follow after the offerwall_ group.
	/// </summary>
	public static String slot_button="slot_button" ;
	public static String slot_entry_button="slot_entry_button" ;
	public static String slot_you_win="slot_you_win" ;
	public static String fp_nitro="fp_nitro" ;
	public static String fp_shock="fp_shock" ;
	public static String fp_title="fp_title" ;
	/// <summary>
	/// offerwall_get and offerwall_get_disable differ only by the _disable suffix. Each is its own
	/// field with its own text.
	/// </summary>
	public static String offerwall_bg="offerwall_bg" ;
	public static String offerwall_coin="offerwall_coin" ;
	public static String offerwall_free="offerwall_free" ;
	public static String offerwall_get="offerwall_get" ;
	public static String offerwall_get_disable="offerwall_get_disable" ;
	public static String offerwall_glory="offerwall_glory" ;
	/// <summary>
	/// These frames are zero-padded to two digits and start at 01. "slot_anim_" + 1 gives
	/// "slot_anim_1", which matches nothing, whereas "slot_anim_" + 1.ToString("00") gives
	/// "slot_anim_01".
	/// </summary>
	public static String slot_anim_01="slot_anim_01" ;
	public static String slot_anim_02="slot_anim_02" ;
	public static String slot_anim_03="slot_anim_03" ;
	public static String slot_item_bg="slot_item_bg" ;
	public static String slot_joystick="slot_joystick" ;
	public static String slot_background="slot_background" ;
	/// <summary>
	/// These single-letter fields add e, f, g, l, o, r and y to the m and x letters declared
	/// earlier in the common_ group. Together the group covers only those nine letters.
	/// </summary>
	public static String common_e_text="common_e_text" ;
	public static String common_f_text="common_f_text" ;
	public static String common_g_text="common_g_text" ;
	public static String common_gold_icon="common_gold_icon" ;
	public static String common_l_text="common_l_text" ;
	public static String common_meritorious_icon="common_meritorious_icon" ;
	public static String common_o_text="common_o_text" ;
	public static String common_r_text="common_r_text" ;
	public static String common_y_text="common_y_text" ;
	/// <summary>
	/// The first six blue fields hold punctuation after "letter_blue_": _s is a space, _t is '!',
	/// _l is an apostrophe, _d is ',', _p is '.' and _a is '?'. The text "letter_blue_" + '?'
	/// equals the value of letter_blue__a.
	/// </summary>
	public static String letter_blue__s="letter_blue_ " ;
	public static String letter_blue__t="letter_blue_!" ;
	public static String letter_blue__l="letter_blue_'" ;
	public static String letter_blue__d="letter_blue_," ;
	public static String letter_blue__p="letter_blue_." ;
	public static String letter_blue__a="letter_blue_?" ;
	/// <summary>
	/// Letters a to z follow, lower case only, all twenty-six present. letter_blue_d with one
	/// underscore holds the letter d, while letter_blue__d with two holds a comma; confusing the
	/// two picks the wrong character.
	/// </summary>
	public static String letter_blue_a="letter_blue_a" ;
	public static String letter_blue_b="letter_blue_b" ;
	public static String letter_blue_c="letter_blue_c" ;
	public static String letter_blue_d="letter_blue_d" ;
	public static String letter_blue_e="letter_blue_e" ;
	public static String letter_blue_f="letter_blue_f" ;
	public static String letter_blue_g="letter_blue_g" ;
	public static String letter_blue_h="letter_blue_h" ;
	public static String letter_blue_i="letter_blue_i" ;
	public static String letter_blue_j="letter_blue_j" ;
	public static String letter_blue_k="letter_blue_k" ;
	public static String letter_blue_l="letter_blue_l" ;
	public static String letter_blue_m="letter_blue_m" ;
	public static String letter_blue_n="letter_blue_n" ;
	public static String letter_blue_o="letter_blue_o" ;
	public static String letter_blue_p="letter_blue_p" ;
	public static String letter_blue_q="letter_blue_q" ;
	public static String letter_blue_r="letter_blue_r" ;
	public static String letter_blue_s="letter_blue_s" ;
	public static String letter_blue_t="letter_blue_t" ;
	public static String letter_blue_u="letter_blue_u" ;
	public static String letter_blue_v="letter_blue_v" ;
	public static String letter_blue_w="letter_blue_w" ;
	public static String letter_blue_x="letter_blue_x" ;
	public static String letter_blue_y="letter_blue_y" ;
	public static String letter_blue_z="letter_blue_z" ;
	/// <summary>
	/// The red set uses the same punctuation suffixes as the blue set and adds _b for '%'. It has
	/// no apostrophe field, so "letter_red_" + '\'' matches none of these values.
	/// </summary>
	public static String letter_red__s="letter_red_ " ;
	public static String letter_red__t="letter_red_!" ;
	public static String letter_red__b="letter_red_%" ;
	public static String letter_red__d="letter_red_," ;
	public static String letter_red__p="letter_red_." ;
	/// <summary>
	/// Only the digits 0 and 8 have fields in the red set. "letter_red_" + d therefore matches a
	/// value here only when d is 0 or 8.
	/// </summary>
	public static String letter_red_0="letter_red_0" ;
	public static String letter_red_8="letter_red_8" ;
	public static String letter_red__a="letter_red_?" ;
	/// <summary>
	/// The red letters a to z mirror the blue ones exactly, with the same single-underscore rule
	/// for letters and double underscore for punctuation.
	/// </summary>
	public static String letter_red_a="letter_red_a" ;
	public static String letter_red_b="letter_red_b" ;
	public static String letter_red_c="letter_red_c" ;
	public static String letter_red_d="letter_red_d" ;
	public static String letter_red_e="letter_red_e" ;
	public static String letter_red_f="letter_red_f" ;
	public static String letter_red_g="letter_red_g" ;
	public static String letter_red_h="letter_red_h" ;
	public static String letter_red_i="letter_red_i" ;
	public static String letter_red_j="letter_red_j" ;
	public static String letter_red_k="letter_red_k" ;
	public static String letter_red_l="letter_red_l" ;
	public static String letter_red_m="letter_red_m" ;
	public static String letter_red_n="letter_red_n" ;
	public static String letter_red_o="letter_red_o" ;
	public static String letter_red_p="letter_red_p" ;
	public static String letter_red_q="letter_red_q" ;
	public static String letter_red_r="letter_red_r" ;
	public static String letter_red_s="letter_red_s" ;
	public static String letter_red_t="letter_red_t" ;
	public static String letter_red_u="letter_red_u" ;
	public static String letter_red_v="letter_red_v" ;
	public static String letter_red_w="letter_red_w" ;
	public static String letter_red_x="letter_red_x" ;
	public static String letter_red_y="letter_red_y" ;
	public static String letter_red_z="letter_red_z" ;
	/// <summary>
	/// num_blue_ covers digits 0 to 9 and the letter x, with no minus sign. So the text "-3" has a
	/// field only for its second character.
	/// </summary>
	public static String num_blue_0="num_blue_0" ;
	public static String num_blue_1="num_blue_1" ;
	public static String num_blue_2="num_blue_2" ;
	public static String num_blue_3="num_blue_3" ;
	public static String num_blue_4="num_blue_4" ;
	public static String num_blue_5="num_blue_5" ;
	public static String num_blue_6="num_blue_6" ;
	public static String num_blue_7="num_blue_7" ;
	public static String num_blue_8="num_blue_8" ;
	public static String num_blue_9="num_blue_9" ;
	public static String num_blue_x="num_blue_x" ;
	/// <summary>
	/// num_golden__g holds a minus sign. With 0 to 9 and x, a string such as "-12" maps character
	/// by character to "num_golden_-", "num_golden_1" and "num_golden_2".
	/// </summary>
	public static String num_golden__g="num_golden_-" ;
	public static String num_golden_0="num_golden_0" ;
	public static String num_golden_1="num_golden_1" ;
	public static String num_golden_2="num_golden_2" ;
	public static String num_golden_3="num_golden_3" ;
	public static String num_golden_4="num_golden_4" ;
	public static String num_golden_5="num_golden_5" ;
	public static String num_golden_6="num_golden_6" ;
	public static String num_golden_7="num_golden_7" ;
	public static String num_golden_8="num_golden_8" ;
	public static String num_golden_9="num_golden_9" ;
	public static String num_golden_x="num_golden_x" ;
	/// <summary>
	/// In the white set, _g is '-' as in the discount and golden sets, so the same suffix means the
	/// same character across all three.
	/// </summary>
	public static String num_white__g="num_white_-" ;
	public static String num_white_0="num_white_0" ;
	public static String num_white_1="num_white_1" ;
	public static String num_white_2="num_white_2" ;
	public static String num_white_3="num_white_3" ;
	public static String num_white_4="num_white_4" ;
	public static String num_white_5="num_white_5" ;
	public static String num_white_6="num_white_6" ;
	public static String num_white_7="num_white_7" ;
	public static String num_white_8="num_white_8" ;
	public static String num_white_9="num_white_9" ;
	/// <summary>
	/// num_white__f holds '@', the only field here with that character. The single-underscore
	/// fields b, c, m, p, s and x that follow hold those letters literally.
	/// </summary>
	public static String num_white__f="num_white_@" ;
	public static String num_white_b="num_white_b" ;
	public static String num_white_c="num_white_c" ;
	public static String num_white_m="num_white_m" ;
	public static String num_white_p="num_white_p" ;
	public static String num_white_s="num_white_s" ;
	public static String num_white_x="num_white_x" ;
	/// <summary>
	/// Each achievement title is a separate field keyed by its full phrase. There is no index
	/// scheme, so titles must be referenced by name.
	/// </summary>
	public static String achievement_title_admiral="achievement_title_admiral" ;
	public static String achievement_title_car_lover="achievement_title_car_lover" ;
	public static String achievement_title_cold_blooded="achievement_title_cold_blooded" ;
	public static String achievement_title_crazy_shooter="achievement_title_crazy_shooter" ;
	/// <summary>
	/// This value keeps a capital J. Default string equality in .NET is case-sensitive, so
	/// "achievement_title_endless_journey" would not equal it.
	/// </summary>
	public static String achievement_title_endless_Journey="achievement_title_endless_Journey" ;
	public static String achievement_title_getting_conqueror="achievement_title_getting_conqueror" ;
	public static String achievement_title_getting_elite="achievement_title_getting_elite" ;
	public static String achievement_title_getting_skilled="achievement_title_getting_skilled" ;
	public static String achievement_title_getting_started="achievement_title_getting_started" ;
	public static String achievement_title_gun_lover="achievement_title_gun_lover" ;
	public static String achievement_title_high_tech_fans="achievement_title_high_tech_fans" ;
	public static String achievement_title_i="achievement_title_i" ;
	public static String achievement_title_lone_hero="achievement_title_lone_hero" ;
	public static String achievement_title_money_first="achievement_title_money_first" ;
	/// <summary>
	/// The upgrade_ fields close the table and, like the rest, store their own identifiers as text.
	/// New entries can be appended here or anywhere in the class, since order does not affect any
	/// value.
	/// </summary>
	public static String upgrade_burn="upgrade_burn" ;
	public static String upgrade_cool="upgrade_cool" ;
	public static String upgrade_dock="upgrade_dock" ;
	public static String upgrade_electric_shock="upgrade_electric_shock" ;
	public static String upgrade_fire="upgrade_fire" ;
	public static String upgrade_power="upgrade_power" ;
	public static String upgrade_thorn="upgrade_thorn" ;
	}
}
