/*
 * Callbacks an implementer receives, each carrying one string info payload except ShowUpdate.
 */
namespace BELVINO
{
    public interface IUBSDKCallBack
    {
        void OnInitCallBack(string info);
        void OnLoginCallBack(string info);
        void OnLogoutCallBack(string info);
        void OnExitCallBack(string info);
        void OnFBShareInfoChangedCallBack(string info);
        /// <summary>
        /// ShowUpdate passes the update URL, description and title as separate strings, plus two
        /// independent booleans.
        /// </summary>
        void ShowUpdate(string tUpdateUrl, string tUpdateDesc, bool tIsForceUpdate, bool tIsNeedUpdate, string tUpdateTitle);
        void OnFiveStarInfoChangedCallBack(string info);
    }
}
