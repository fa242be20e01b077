/*
 * Draws a filled five-point radar shape as a UI Graphic. Draw scales five values by per-axis
 * maxima into points on the x axis, then marks the graphic dirty. OnPopulateMesh rotates each
 * point about z by its own angle, moves the matching child transform there, adds a vertex at it,
 * and fans triangles from the first vertex. One child per point is needed, in axis order.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// 玩家属性五各点雷达图
/// </summary>
public class RoleAttr5D : Graphic 
{
    Vector3 newAxis = new Vector3(0, 0, 1);
    Color32 color32 = new Color32(40, 135, 188, 176);
    List<Vector3> pos = new List<Vector3>()
    {
        Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero
    };
    /// <summary>
    /// Degrees about z, indexed like pos. Rotating (x,0,0) by 90 gives (0,x,0), so the first point
    /// sits straight up.
    /// </summary>
    List<float> angle = new List<float> { 90, 167.7f, 237.1f, 303, 12.7f };
    /// <summary>
    /// Length of each axis when its value is 1. For example, Draw(0.5, …) puts the first point at
    /// (44.5,0,0) before rotation.
    /// </summary>
    List<float> maxNum = new List<float> { 89, 95, 108, 108, 95 };

    LineRenderer line;


    protected override void Start()
    {
    }


    //从初始向量position绕轴axis旋转angle度后得到旋转后的向量
    public Vector3 V3RotateAround(Vector3 source, Vector3 axis, float angle)
    {
        Quaternion q = Quaternion.AngleAxis(angle, axis);   // 旋转系数
        return q * source;// 返回旋转后的向量
    }


    public void Draw(float arg1, float arg2, float arg3, float arg4, float arg5)
    {
        pos = new List<Vector3>();
        pos.Add(new Vector3(arg1 * maxNum[0], 0, 0));
        pos.Add(new Vector3(arg2 * maxNum[1], 0, 0));
        pos.Add(new Vector3(arg3 * maxNum[2], 0, 0));
        pos.Add(new Vector3(arg4 * maxNum[3], 0, 0));
        pos.Add(new Vector3(arg5 * maxNum[4], 0, 0));
        // Queues a rebuild, so OnPopulateMesh runs with the new points.
        SetAllDirty();
    }


    protected override void OnPopulateMesh(VertexHelper vh)
    {
        if (transform.childCount == 0)
        {
            return;
        }
        vh.Clear();
        int id = 0;
        foreach (Transform child in transform)
        {
            // Stops emitting if there are more children than points.
            if (pos == null || pos.Count < id + 1)
            {
                return;
            }
            Vector3 v = V3RotateAround(pos[id], newAxis, angle[id]);
            child.localPosition = v;
            vh.AddVert(child.localPosition, color32, Vector2.zero);
            id++;
        }
        // Three triangles fanned from vertex 0 cover the pentagon, using vertices in child order.
        vh.AddTriangle(0, 1, 2);
        vh.AddTriangle(0, 2, 3);
        vh.AddTriangle(0, 3, 4);
    }

}
