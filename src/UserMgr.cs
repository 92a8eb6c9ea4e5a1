public class UserMgr
{
    public static readonly UserMgr Inst = new UserMgr();

    public GameRole gameRole;
    public HallMgr hallMgr = new HallMgr();
    private int cardSid;

    /// <summary>
    /// A tid of 0 resumes the saved story.
    /// </summary>
    public void InitData(int tid)
    {
        gameRole = new GameRole(tid);
    }

    public int GetCardSid()
    {
        return ++cardSid;
    }
}
