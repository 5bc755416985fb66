namespace MIROVIA.SView.JsonScript
{
    public delegate void Command_ExecuteAfter(object sender, string strInfo);
}
