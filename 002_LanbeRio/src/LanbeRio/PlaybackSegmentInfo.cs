namespace LanbeRio
{
}
