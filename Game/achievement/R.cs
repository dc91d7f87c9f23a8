/*
 * Gives the achievement screen its image names from one class, so every screen reads the same
 * string from a field instead of writing the text itself.
 */
using System;

namespace achievement
{
	/// <summary>
	/// Static table of sprite keys for the achievement screen; each field holds the image name, the
	/// same text as the field name.
	/// </summary>
	public static class R{
	/// <summary>
	/// These fields are static but neither const nor readonly, so an assignment anywhere changes
	/// the name that every later reader gets.
	/// </summary>
	public static String achievement_back="achievement_back" ;
	public static String achievement_back_press="achievement_back_press" ;
	public static String achievement_button="achievement_button" ;
	public static String achievement_button_lock="achievement_button_lock" ;
	public static String achievement_complete="achievement_complete" ;
	public static String achievement_complete_missions="achievement_complete_missions" ;
	public static String achievement_drive_meters="achievement_drive_meters" ;
	public static String achievement_drive_meters_total="achievement_drive_meters_total" ;
	public static String achievement_gain_coin="achievement_gain_coin" ;
	public static String achievement_gain_glory="achievement_gain_glory" ;
	public static String achievement_process_done="achievement_process_done" ;
	public static String achievement_process_empty="achievement_process_empty" ;
	/// <summary>
	/// The ten achievement_title_ fields, from here through achievement_title_money_first, share
	/// one prefix and, like the rest of the class, are in alphabetical order.
	/// </summary>
	public static String achievement_title_admiral="achievement_title_admiral" ;
	public static String achievement_title_car_lover="achievement_title_car_lover" ;
	public static String achievement_title_cold_blooded="achievement_title_cold_blooded" ;
	public static String achievement_title_crazy_shooter="achievement_title_crazy_shooter" ;
	/// <summary>
	/// The value keeps the capital J of the field name, so the string and the field read exactly
	/// alike.
	/// </summary>
	public static String achievement_title_endless_Journey="achievement_title_endless_Journey" ;
	public static String achievement_title_getting_skilled="achievement_title_getting_skilled" ;
	public static String achievement_title_gun_lover="achievement_title_gun_lover" ;
	public static String achievement_title_high_tech_fans="achievement_title_high_tech_fans" ;
	public static String achievement_title_lone_hero="achievement_title_lone_hero" ;
	public static String achievement_title_money_first="achievement_title_money_first" ;
	/// <summary>
	/// The two unlock_all fields come after the title group because that is where alphabetical
	/// order puts them.
	/// </summary>
	public static String achievement_unlock_all_cars="achievement_unlock_all_cars" ;
	public static String achievement_unlock_all_guns="achievement_unlock_all_guns" ;
	public static String achievement_upgrade_magazine="achievement_upgrade_magazine" ;
	public static String achievement_upgrate_all_laser_guns="achievement_upgrate_all_laser_guns" ;
	public static String achievement_zombie_total="achievement_zombie_total" ;
	}
}
