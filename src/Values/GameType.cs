/*
 * Game kinds; their numeric values, 1 to 3, are stored as gameTypeId.
 */
namespace BrazilFootballGameDomainModel.Values
{
    public enum GameType
    {
        Dribble = 1,
        Pass, //传球
        Shoot, //射门
    }
}
