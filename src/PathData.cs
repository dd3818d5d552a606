using UnityEngine;

/// <summary>A path's data; the Get methods build what is still missing from wayPoints.</summary>
public class PathData
{
    public int id;
    public float pathTime;
    public Vector3[] wayPoints;
    public string[] pathEvents;
    public float[] animSpeeds;
    public bool is3D;
    public Vector3[] flipWayPoints;
    public Curve curve;
    public Curve flipCurve;
    public CatmullRomCurve catmullCurve;
    public CatmullRomCurve flipCatMullCurve;

    /// <summary>wayPoints mirrored through the origin in x and y.</summary>
    public Vector3[] GetFlipWayPoints()
    {
        if (flipWayPoints == null && wayPoints != null)
        {
            flipWayPoints = new Vector3[wayPoints.Length];
            for (int i = 0; i < wayPoints.Length; i++)
                flipWayPoints[i] = new Vector3(-wayPoints[i].x, -wayPoints[i].y, wayPoints[i].z);
        }
        return flipWayPoints;
    }

    public Vector3[] GetCurWayPoints()
    {
        return wayPoints;
    }

    public Curve GetCurve()
    {
        if (curve == null) curve = new Curve(wayPoints);
        return curve;
    }

    public CatmullRomCurve GetCatmullRomCurve()
    {
        if (catmullCurve == null) catmullCurve = new CatmullRomCurve(wayPoints);
        return catmullCurve;
    }
}

/// <summary>A curve through the points it is built from.</summary>
public class Curve
{
    public Vector3[] points;

    public Curve(Vector3[] points)
    {
        this.points = points;
    }
}

/// <summary>A Catmull-Rom curve through the points it is built from.</summary>
public class CatmullRomCurve
{
    public Vector3[] points;

    public CatmullRomCurve(Vector3[] points)
    {
        this.points = points;
    }
}
