namespace MIROVIA.SView.JsonScript
{
    public delegate void Command_ExecuteBefore(object sender, string strInfo);
}
