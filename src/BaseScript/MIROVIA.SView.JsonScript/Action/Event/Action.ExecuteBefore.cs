namespace MIROVIA.SView.JsonScript
{
    public delegate void Action_ExecuteBefore(object sender, string strInfo);
}
