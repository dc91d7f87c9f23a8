/*
 * Maps each sprite used by the run's HUD, pause, mission and game-over screens to the string key
 * that the resource atlas is looked up by, and the value always equals the field name.
 * Builder.ImageNames finds this class through reflection by its simple name R. It adds the value
 * of every public static field to the placeholder atlas, so a field added here gets a blank region
 * in the example scenes without further code.
 */
using System;

namespace game
{
	/// <summary>
	/// Static table of sprite keys for the in-game HUD, pause, mission and game-over screens; each
	/// field holds the image name, the same text as the field name.
	/// </summary>
	public static class R{
	/// <summary>
	/// The fields are public, static and not readonly. Builder.ImageNames reads each one with
	/// GetValue(null) and casts it to string, so a field of any other type in this class would make
	/// that cast throw when a 2D scene is built.
	/// </summary>
	public static String bullet_num_n="bullet_num_n" ;
	public static String common_meritorious_icon="common_meritorious_icon" ;
	public static String confirm_cancel="confirm_cancel" ;
	public static String confirm_cancel_press="confirm_cancel_press" ;
	public static String eff_crit="eff_crit" ;
	public static String eff_crit_bar="eff_crit_bar" ;
	public static String eff_miss="eff_miss" ;
	public static String eff_miss_bar="eff_miss_bar" ;
	public static String fog_mask_0="fog_mask_0" ;
	public static String fog_mask_2="fog_mask_2" ;
	public static String gameover_next="gameover_next" ;
	public static String gameover_next_down="gameover_next_down" ;
	public static String gameover_quit="gameover_quit" ;
	public static String gameover_quit_down="gameover_quit_down" ;
	public static String gameover_retry="gameover_retry" ;
	public static String gameover_retry_down="gameover_retry_down" ;
	public static String gameover_word_complete="gameover_word_complete" ;
	public static String gameover_word_gameover="gameover_word_gameover" ;
	public static String gameover_word_missionfail="gameover_word_missionfail" ;
	/// <summary>
	/// Pairs such as gaming_btn_pause and gaming_btn_pause_press are separate keys, and each is
	/// registered on its own. Because each value equals its field name, the key registered by
	/// reflection and the key the code passes stay the same text.
	/// </summary>
	public static String gaming_btn_pause="gaming_btn_pause" ;
	public static String gaming_btn_pause_press="gaming_btn_pause_press" ;
	public static String gaming_nitro="gaming_nitro" ;
	public static String gaming_nitro_press="gaming_nitro_press" ;
	public static String gaming_shock="gaming_shock" ;
	public static String gaming_shock_press="gaming_shock_press" ;
	public static String mission_icon_drivemiles="mission_icon_drivemiles" ;
	public static String mission_icon_hitzombie="mission_icon_hitzombie" ;
	public static String mission_icon_killdeadwalk="mission_icon_killdeadwalk" ;
	public static String mission_icon_killdeadwalkbyguns="mission_icon_killdeadwalkbyguns" ;
	public static String mission_icon_noweapon="mission_icon_noweapon" ;
	public static String mission_ok="mission_ok" ;
	public static String mission_ok_down="mission_ok_down" ;
	public static String mission_reward_coin="mission_reward_coin" ;
	public static String pause_quit="pause_quit" ;
	public static String pause_quit_down="pause_quit_down" ;
	public static String pause_resume="pause_resume" ;
	public static String pause_resume_down="pause_resume_down" ;
	public static String pause_sound_off="pause_sound_off" ;
	public static String pause_sound_on="pause_sound_on" ;
	public static String shoot_down="shoot_down" ;
	public static String shoot_normal="shoot_normal" ;
	public static String smallicon_katoon_common="smallicon_katoon_common" ;
	public static String smallicon_katoon_str="smallicon_katoon_str" ;
	public static String smallicon_miss_zombie="smallicon_miss_zombie" ;
	public static String smallicon_recov_zombie="smallicon_recov_zombie" ;
	public static String smallicon_reward_nitro="smallicon_reward_nitro" ;
	public static String smallicon_reward_shock="smallicon_reward_shock" ;
	public static String smallicon_str_zombie="smallicon_str_zombie" ;
	}
}
