/*
 * Holds image names for the upgrade screens and shared menu parts as public static strings,
 * grouped by screen and by glyph family. Most values equal their field names. In the glyph
 * families, fields with a double underscore hold a punctuation or symbol character instead. The
 * fields are static rather than const, so readers get the value at run time, and any assignment
 * changes it for every reader.
 */
namespace upgrade
{
	/// <summary>
	/// Being a static class, it can't be instantiated and holds only these shared fields.
	/// </summary>
	public static class R
	{
		//image
		public static string upgrade_burn = "upgrade_burn";
		/// <summary>
		/// Together with upgrade_burn above, these seven upgrade images have matching _text and
		/// _description_text entries further down. All but dock also have a _lock entry.
		/// </summary>
		public static string upgrade_cool = "upgrade_cool";
		public static string upgrade_dock = "upgrade_dock";
		public static string upgrade_electric_shock = "upgrade_electric_shock";
		public static string upgrade_fire = "upgrade_fire";
		public static string upgrade_power = "upgrade_power";
		public static string upgrade_thorn = "upgrade_thorn";
		public static string upgrade_background = "upgrade_background";
		public static string common_add = "common_add";
		public static string common_add_press = "common_add_press";
		public static string common_back = "common_back";
		public static string common_back_arrow = "common_back_arrow";
		public static string common_back_press = "common_back_press";
		public static string common_free_diamond = "common_free_diamond";
		public static string common_free_diamond_light = "common_free_diamond_light";
		public static string common_free_diamond_press = "common_free_diamond_press";
		public static string common_percent_text = "common_percent_text";
		public static string factory_endless_text = "factory_endless_text";
		public static string factory_mission_text = "factory_mission_text";
		/// <summary>
		/// These hold one image per digit 0 to 9; the suffix equals the digit.
		/// </summary>
		public static string num_upgrade_0 = "num_upgrade_0";
		public static string num_upgrade_1 = "num_upgrade_1";
		public static string num_upgrade_2 = "num_upgrade_2";
		public static string num_upgrade_3 = "num_upgrade_3";
		public static string num_upgrade_4 = "num_upgrade_4";
		public static string num_upgrade_5 = "num_upgrade_5";
		public static string num_upgrade_6 = "num_upgrade_6";
		public static string num_upgrade_7 = "num_upgrade_7";
		public static string num_upgrade_8 = "num_upgrade_8";
		public static string num_upgrade_9 = "num_upgrade_9";
		public static string upgarde_text_equip = "upgarde_text_equip";
		public static string upgrade_arrow = "upgrade_arrow";
		public static string upgrade_attr_activate_rate = "upgrade_attr_activate_rate";
		public static string upgrade_attr_cooldown = "upgrade_attr_cooldown";
		public static string upgrade_attr_damage = "upgrade_attr_damage";
		public static string upgrade_attr_duration = "upgrade_attr_duration";
		public static string upgrade_attr_firerate = "upgrade_attr_firerate";
		public static string upgrade_attr_magazine = "upgrade_attr_magazine";
		public static string upgrade_attr_overheat = "upgrade_attr_overheat";
		public static string upgrade_attr_paralyze = "upgrade_attr_paralyze";
		public static string upgrade_back_text = "upgrade_back_text";
		public static string upgrade_bar = "upgrade_bar";
		public static string upgrade_bar_light = "upgrade_bar_light";
		public static string upgrade_bar_mask = "upgrade_bar_mask";
		public static string upgrade_btn_off = "upgrade_btn_off";
		public static string upgrade_btn_on = "upgrade_btn_on";
		public static string upgrade_btn_press = "upgrade_btn_press";
		public static string upgrade_burn_description_text = "upgrade_burn_description_text";
		public static string upgrade_burn_lock = "upgrade_burn_lock";
		public static string upgrade_burn_text = "upgrade_burn_text";
		public static string upgrade_colon_text = "upgrade_colon_text";
		public static string upgrade_cool_description_text = "upgrade_cool_description_text";
		public static string upgrade_cool_lock = "upgrade_cool_lock";
		public static string upgrade_cool_text = "upgrade_cool_text";
		public static string upgrade_dock_background = "upgrade_dock_background";
		public static string upgrade_dock_description_text = "upgrade_dock_description_text";
		public static string upgrade_dock_light = "upgrade_dock_light";
		public static string upgrade_dock_text = "upgrade_dock_text";
		public static string upgrade_electric_shock_description_text = "upgrade_electric_shock_description_text";
		public static string upgrade_electric_shock_lock = "upgrade_electric_shock_lock";
		public static string upgrade_electric_shock_text = "upgrade_electric_shock_text";
		public static string upgrade_finish_now = "upgrade_finish_now";
		public static string upgrade_finish_now_lock = "upgrade_finish_now_lock";
		public static string upgrade_finish_now_press = "upgrade_finish_now_press";
		public static string upgrade_finish_now_text = "upgrade_finish_now_text";
		public static string upgrade_finish_now_text_press = "upgrade_finish_now_text_press";
		public static string upgrade_finishnow_rush = "upgrade_finishnow_rush";
		public static string upgrade_fire_description_text = "upgrade_fire_description_text";
		public static string upgrade_fire_lock = "upgrade_fire_lock";
		public static string upgrade_fire_text = "upgrade_fire_text";
		/// <summary>
		/// head_shot has the same image, description, lock and text set as the seven upgrades at
		/// the top. It sits here among the alphabetically ordered entries.
		/// </summary>
		public static string upgrade_head_shot = "upgrade_head_shot";
		public static string upgrade_head_shot_description_text = "upgrade_head_shot_description_text";
		public static string upgrade_head_shot_lock = "upgrade_head_shot_lock";
		public static string upgrade_head_shot_text = "upgrade_head_shot_text";
		public static string upgrade_item_background = "upgrade_item_background";
		public static string upgrade_item_bar = "upgrade_item_bar";
		public static string upgrade_item_light = "upgrade_item_light";
		public static string upgrade_lv_text = "upgrade_lv_text";
		/// <summary>
		/// Five entries whose values differ only in the final number, 0 to 4.
		/// </summary>
		public static string upgrade_lv_text_animation0 = "upgrade_lv_text_animation0";
		public static string upgrade_lv_text_animation1 = "upgrade_lv_text_animation1";
		public static string upgrade_lv_text_animation2 = "upgrade_lv_text_animation2";
		public static string upgrade_lv_text_animation3 = "upgrade_lv_text_animation3";
		public static string upgrade_lv_text_animation4 = "upgrade_lv_text_animation4";
		public static string upgrade_new_dock_lv = "upgrade_new_dock_lv";
		public static string upgrade_power_description_text = "upgrade_power_description_text";
		public static string upgrade_power_lock = "upgrade_power_lock";
		public static string upgrade_power_text = "upgrade_power_text";
		public static string upgrade_text_max = "upgrade_text_max";
		public static string upgrade_text_unequip = "upgrade_text_unequip";
		public static string upgrade_thorn_description_text = "upgrade_thorn_description_text";
		public static string upgrade_thorn_lock = "upgrade_thorn_lock";
		public static string upgrade_thorn_text = "upgrade_thorn_text";
		public static string upgrade_unlock_background = "upgrade_unlock_background";
		public static string upgrade_unlock_light = "upgrade_unlock_light";
		public static string upgrade_upgrade_text = "upgrade_upgrade_text";	
		public static string common_e_text = "common_e_text";
		public static string common_f_text = "common_f_text";
		public static string common_g_text = "common_g_text";
		public static string common_gold_icon = "common_gold_icon";
		public static string common_l_text = "common_l_text";
		public static string common_meritorious_icon = "common_meritorious_icon";
		public static string common_o_text = "common_o_text";
		public static string common_r_text = "common_r_text";
		public static string common_y_text = "common_y_text";
		/// <summary>
		/// In the blue letters each value ends in its glyph character. letter_blue__s holds a
		/// trailing space, and the other double-underscore fields hold !, ', comma, period and ?.
		/// Lowercase a to z follow, with no digits.
		/// </summary>
		public static string letter_blue__s = "letter_blue_ ";
		public static string letter_blue__t = "letter_blue_!";
		public static string letter_blue__l = "letter_blue_'";
		public static string letter_blue__d = "letter_blue_,";
		public static string letter_blue__p = "letter_blue_.";
		public static string letter_blue__a = "letter_blue_?";
		public static string letter_blue_a = "letter_blue_a";
		public static string letter_blue_b = "letter_blue_b";
		public static string letter_blue_c = "letter_blue_c";
		public static string letter_blue_d = "letter_blue_d";
		public static string letter_blue_e = "letter_blue_e";
		public static string letter_blue_f = "letter_blue_f";
		public static string letter_blue_g = "letter_blue_g";
		public static string letter_blue_h = "letter_blue_h";
		public static string letter_blue_i = "letter_blue_i";
		public static string letter_blue_j = "letter_blue_j";
		public static string letter_blue_k = "letter_blue_k";
		public static string letter_blue_l = "letter_blue_l";
		public static string letter_blue_m = "letter_blue_m";
		public static string letter_blue_n = "letter_blue_n";
		public static string letter_blue_o = "letter_blue_o";
		public static string letter_blue_p = "letter_blue_p";
		public static string letter_blue_q = "letter_blue_q";
		public static string letter_blue_r = "letter_blue_r";
		public static string letter_blue_s = "letter_blue_s";
		public static string letter_blue_t = "letter_blue_t";
		public static string letter_blue_u = "letter_blue_u";
		public static string letter_blue_v = "letter_blue_v";
		public static string letter_blue_w = "letter_blue_w";
		public static string letter_blue_x = "letter_blue_x";
		public static string letter_blue_y = "letter_blue_y";
		public static string letter_blue_z = "letter_blue_z";
		/// <summary>
		/// The red letters hold the same punctuation, add % in letter_red__b, and add only the
		/// digits 0 and 8.
		/// </summary>
		public static string letter_red__s = "letter_red_ ";
		public static string letter_red__t = "letter_red_!";
		public static string letter_red__b = "letter_red_%";
		public static string letter_red__d = "letter_red_,";
		public static string letter_red__p = "letter_red_.";
		public static string letter_red_0 = "letter_red_0";
		public static string letter_red_8 = "letter_red_8";
		public static string letter_red__a = "letter_red_?";
		public static string letter_red_a = "letter_red_a";
		public static string letter_red_b = "letter_red_b";
		public static string letter_red_c = "letter_red_c";
		public static string letter_red_d = "letter_red_d";
		public static string letter_red_e = "letter_red_e";
		public static string letter_red_f = "letter_red_f";
		public static string letter_red_g = "letter_red_g";
		public static string letter_red_h = "letter_red_h";
		public static string letter_red_i = "letter_red_i";
		public static string letter_red_j = "letter_red_j";
		public static string letter_red_k = "letter_red_k";
		public static string letter_red_l = "letter_red_l";
		public static string letter_red_m = "letter_red_m";
		public static string letter_red_n = "letter_red_n";
		public static string letter_red_o = "letter_red_o";
		public static string letter_red_p = "letter_red_p";
		public static string letter_red_q = "letter_red_q";
		public static string letter_red_r = "letter_red_r";
		public static string letter_red_s = "letter_red_s";
		public static string letter_red_t = "letter_red_t";
		public static string letter_red_u = "letter_red_u";
		public static string letter_red_v = "letter_red_v";
		public static string letter_red_w = "letter_red_w";
		public static string letter_red_x = "letter_red_x";
		public static string letter_red_y = "letter_red_y";
		public static string letter_red_z = "letter_red_z";
		/// <summary>
		/// Joining num_blue, an underscore and the digit 7 gives exactly the value of num_blue_7.
		/// The other digit families below follow the same pattern.
		/// </summary>
		public static string num_blue_0 = "num_blue_0";
		public static string num_blue_1 = "num_blue_1";
		public static string num_blue_2 = "num_blue_2";
		public static string num_blue_3 = "num_blue_3";
		public static string num_blue_4 = "num_blue_4";
		public static string num_blue_5 = "num_blue_5";
		public static string num_blue_6 = "num_blue_6";
		public static string num_blue_7 = "num_blue_7";
		public static string num_blue_8 = "num_blue_8";
		public static string num_blue_9 = "num_blue_9";
		public static string num_blue_x = "num_blue_x";
		/// <summary>
		/// Besides 0 to 9 and x, num_golden__g holds a minus sign, so this field's name and its
		/// value differ.
		/// </summary>
		public static string num_golden__g = "num_golden_-";
		public static string num_golden_0 = "num_golden_0";
		public static string num_golden_1 = "num_golden_1";
		public static string num_golden_2 = "num_golden_2";
		public static string num_golden_3 = "num_golden_3";
		public static string num_golden_4 = "num_golden_4";
		public static string num_golden_5 = "num_golden_5";
		public static string num_golden_6 = "num_golden_6";
		public static string num_golden_7 = "num_golden_7";
		public static string num_golden_8 = "num_golden_8";
		public static string num_golden_9 = "num_golden_9";
		public static string num_golden_x = "num_golden_x";
		/// <summary>
		/// num_white adds a minus sign in __g, @ in __f, and the letters b, c, m, p, s and x.
		/// </summary>
		public static string num_white__g = "num_white_-";
		public static string num_white_0 = "num_white_0";
		public static string num_white_1 = "num_white_1";
		public static string num_white_2 = "num_white_2";
		public static string num_white_3 = "num_white_3";
		public static string num_white_4 = "num_white_4";
		public static string num_white_5 = "num_white_5";
		public static string num_white_6 = "num_white_6";
		public static string num_white_7 = "num_white_7";
		public static string num_white_8 = "num_white_8";
		public static string num_white_9 = "num_white_9";
		public static string num_white__f = "num_white_@";
		public static string num_white_b = "num_white_b";
		public static string num_white_c = "num_white_c";
		public static string num_white_m = "num_white_m";
		public static string num_white_p = "num_white_p";
		public static string num_white_s = "num_white_s";
		public static string num_white_x = "num_white_x";
		/// <summary>
		/// num_discount holds a comma in __d and a minus sign in __g; its digit values match their
		/// names.
		/// </summary>
		public static string num_discount__d = "num_discount_,";
		public static string num_discount__g = "num_discount_-";
		public static string num_discount_0 = "num_discount_0";
		public static string num_discount_1 = "num_discount_1";
		public static string num_discount_2 = "num_discount_2";
		public static string num_discount_3 = "num_discount_3";
		public static string num_discount_4 = "num_discount_4";
		public static string num_discount_5 = "num_discount_5";
		public static string num_discount_6 = "num_discount_6";
		public static string num_discount_7 = "num_discount_7";
		public static string num_discount_8 = "num_discount_8";
		public static string num_discount_9 = "num_discount_9";
		/// <summary>
		/// num_shop adds the letters d and p after its ten digits.
		/// </summary>
		public static string num_shop_0 = "num_shop_0";
		public static string num_shop_1 = "num_shop_1";
		public static string num_shop_2 = "num_shop_2";
		public static string num_shop_3 = "num_shop_3";
		public static string num_shop_4 = "num_shop_4";
		public static string num_shop_5 = "num_shop_5";
		public static string num_shop_6 = "num_shop_6";
		public static string num_shop_7 = "num_shop_7";
		public static string num_shop_8 = "num_shop_8";
		public static string num_shop_9 = "num_shop_9";
		public static string num_shop_d = "num_shop_d";
		public static string num_shop_p = "num_shop_p";
		public static string shop_add = "shop_add";
		public static string shop_add_free = "shop_add_free";
		public static string shop_close = "shop_close";
		public static string shop_close_press = "shop_close_press";
		public static string shop_item_press = "shop_item_press";
		public static string shop_sale = "shop_sale";
		public static string shop_table = "shop_table";
		public static string shop_title = "shop_title";
		/// <summary>
		/// Entries from here on are grouped by screen (confirm, fp, offerwall, levelup), not by
		/// alphabet.
		/// </summary>
		public static string confirm_ok_text = "confirm_ok_text";
		public static string confirm_press_light = "confirm_press_light";
		public static string fp_nitro = "fp_nitro";
		public static string fp_shock = "fp_shock";
		public static string fp_title = "fp_title";
		public static string offerwall_bg = "offerwall_bg";
		public static string offerwall_coin = "offerwall_coin";
		public static string offerwall_free = "offerwall_free";
		public static string offerwall_get = "offerwall_get";
		public static string offerwall_get_disable = "offerwall_get_disable";
		public static string offerwall_glory = "offerwall_glory";
		public static string buy_will_cost_text = "buy_will_cost_text";
		public static string confirm_cancel = "confirm_cancel";
		public static string confirm_cancel_press = "confirm_cancel_press";
		public static string confirm_table = "confirm_table";
		public static string eff_flas_star = "eff_flas_star";
		public static string confirm_buy_text = "confirm_buy_text";
		public static string confirm_cost_buy_text = "confirm_cost_buy_text";
		public static string confirm_cost_finish_text = "confirm_cost_finish_text";
		public static string confirm_cost_unlockcar_text = "confirm_cost_unlockcar_text";
		public static string confirm_cost_unlockgun_text = "confirm_cost_unlockgun_text";
		public static string confirm_cost_upgrade_lasergun = "confirm_cost_upgrade_lasergun";
		public static string confirm_no_coin_text = "confirm_no_coin_text";
		public static string confirm_no_glory_text = "confirm_no_glory_text";
		public static string confirm_upgrade_box_text = "confirm_upgrade_box_text";
		public static string levelup_bg = "levelup_bg";
		public static string levelup_light = "levelup_light";
		public static string levelup_text_level = "levelup_text_level";
		public static string levelup_text_up = "levelup_text_up";
		/// <summary>
		/// There are fourteen achievement titles. String equality in C# is case-sensitive, so the
		/// capital J in endless_Journey must be matched exactly.
		/// </summary>
		public static string achievement_title_admiral = "achievement_title_admiral";
		public static string achievement_title_car_lover = "achievement_title_car_lover";
		public static string achievement_title_cold_blooded = "achievement_title_cold_blooded";
		public static string achievement_title_crazy_shooter = "achievement_title_crazy_shooter";
		public static string achievement_title_endless_Journey = "achievement_title_endless_Journey";
		public static string achievement_title_getting_conqueror = "achievement_title_getting_conqueror";
		public static string achievement_title_getting_elite = "achievement_title_getting_elite";
		public static string achievement_title_getting_skilled = "achievement_title_getting_skilled";
		public static string achievement_title_getting_started = "achievement_title_getting_started";
		public static string achievement_title_gun_lover = "achievement_title_gun_lover";
		public static string achievement_title_high_tech_fans = "achievement_title_high_tech_fans";
		public static string achievement_title_i = "achievement_title_i";
		public static string achievement_title_lone_hero = "achievement_title_lone_hero";
		public static string achievement_title_money_first = "achievement_title_money_first";
		public static string mission_bar_bg = "mission_bar_bg";
		public static string mission_bar_complete = "mission_bar_complete";
		public static string mission_bar_icon = "mission_bar_icon";
		public static string mission_bar_light = "mission_bar_light";		
	}
}
