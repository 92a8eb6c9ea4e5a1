/*
 * Members are numbered from 1, so a default zero value matches no member.
 */
namespace BELVINO
{
    public enum NotificationRepeatType
    {
        None = 1,
        Year = 2,
        Month = 3,
        Day = 4,
        Hour = 5,
        Week = 6,
    }
}
