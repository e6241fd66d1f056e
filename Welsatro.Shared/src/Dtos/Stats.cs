/*
 * Plain data object carrying streak and record counts plus watch-time timestamps; the history
 * array stays null until assigned.
 */
namespace Welsatro.Shared.Dtos;

public class Stats
{
    public int Streak { get; set; }
    public int Record { get; set; }
    public System.DateTime[] WatchtimeHistory { get; set; }
}
