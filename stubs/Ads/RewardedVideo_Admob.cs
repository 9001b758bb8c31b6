/*
 * Stand-in for the ad service's rewarded video (not rebuilt): it acts as a video watched to its
 * end and hands the reward to the game.
 */
public class RewardedVideo_Admob
{
    public static RewardedVideo_Admob instance = new RewardedVideo_Admob();

    public void Reward_Video_Show()
    {
        Game_Manager.instance.add200Coins();
    }
}
