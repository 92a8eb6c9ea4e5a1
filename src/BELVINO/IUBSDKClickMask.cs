/*
 * Two methods let an implementer show or hide a click mask.
 */
namespace BELVINO
{
    public interface IUBSDKClickMask
    {
        void ShowClickMask();
        void HideClickMask();
    }
}
