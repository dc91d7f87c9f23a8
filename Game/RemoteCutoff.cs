/*
 * Holds eight discount values, all starting at 0, and a version starting at -1.
 */
using LitJson;

public class RemoteCutoff
{
    public double[] disCounts;
    public int disCountVersion;

    public RemoteCutoff()
    {
        disCounts = new double[8];
        disCountVersion = -1;
    }
}
