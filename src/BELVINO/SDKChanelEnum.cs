/*
 * Channels are numbered from 1, so a default zero value names no channel.
 */
namespace BELVINO
{
    public enum SDKChanelEnum
    {

        BELVINO = 1,
        Galvanex = 2,
        Fentaro = 3,
        Heitaobt = 4,
        LorviRio = 5,
        LittleTarget = 6//小目标
    }
}
