// Stand-in for the DOTween library: the scripts name its namespace and call nothing in it.
namespace DG.Tweening
{
    public static class DOTween
    {
    }
}
