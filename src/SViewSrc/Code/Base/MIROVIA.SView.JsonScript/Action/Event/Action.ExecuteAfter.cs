namespace MIROVIA.SView.JsonScript
{
    public delegate void Action_ExecuteAfter(object sender, string strInfo);
}
