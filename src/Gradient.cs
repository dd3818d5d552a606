/*
 * A UI mesh effect that colours a graphic's vertices with a two-colour linear blend across its
 * width, or across its height when isVerticaly is set. ModifyMesh copies the vertex stream out,
 * ApplyGradient recolours it in place, and the mesh is rebuilt from the recoloured triangles.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;  
  
[AddComponentMenu("UI/Effect/Gradient")]  
public class Gradient : BaseMeshEffect  
{  
    [SerializeField]  
    private bool isVerticaly = false;  
    
    [SerializeField]  
    private Color32 leftColor = Color.black;  
    [SerializeField]  
    private Color32 rightColor = Color.black;  
  
    /// <summary>  
    /// 顶点变换的回调  
    /// </summary>  
    /// <param name="vh"></param>  
    public override void ModifyMesh(VertexHelper vh)  
    {  
        // An inactive effect leaves the mesh unchanged.
        if (!this.IsActive())  
        {  
            return;  
        }  
  
        var list = new List<UIVertex> ();  
        vh.GetUIVertexStream(list);  
  
        ApplyGradient(list, 0, list.Count); 
        vh.Clear();  
        vh.AddUIVertexTriangleStream(list); 
    }  
  
    /// <summary>  
    /// 对顶点颜色进行变换  
    /// </summary>  
    /// <param name="vertexList"></param>  
    /// <param name="start"></param>  
    /// <param name="end"></param>  
    void ApplyGradient(List<UIVertex> vertexList,int start,int end)  
    {
        if (isVerticaly)  
        {
            // The first pass finds the lowest and highest y; an empty list skips both loops.
            // Bottom vertices get rightColor and top ones get leftColor.
            float bottomY = end > 0 ? vertexList[0].position.y : 0;  
            float topY = bottomY;  
            for (int i = 0; i < end; i++)  
            {  
                UIVertex uiVertex = vertexList[i];
                float y = uiVertex.position.y;
                if (y > topY)  
                    topY = y; 
                else if (y < bottomY)  
                    bottomY = y; 
            }  
            float uiElementHeight = topY - bottomY;  
            for (int i = 0; i < end; i++)  
            {  
                UIVertex uiVertex = vertexList[i];
                uiVertex.color = Color32.Lerp(rightColor, leftColor, (uiVertex.position.y - bottomY) / uiElementHeight);  
                vertexList[i] = uiVertex;  
            }  
        }
        else  
        {  
            // The first pass finds the leftmost and rightmost x.
            float leftX = end > 0 ? vertexList[0].position.x : 0;  
            float rightX = leftX;  
            for (int i = 0; i < end; i++)
			{  
                UIVertex uiVertex = vertexList[i];
                float x = uiVertex.position.x;
                if (x > rightX)  
                    rightX = x;  
                else if (x < leftX)  
                    leftX = x;  
            }  
            float uiElementWidth = rightX - leftX;  
            for (int i = 0; i < end; i++)  
            {  
                UIVertex uiVertex = vertexList[i];
                // t is the vertex's distance from the left edge divided by the width. Example:
                // with x from -50 to 50, a vertex at 0 gets t = 0.5, halfway from leftColor to
                // rightColor.
                uiVertex.color = Color32.Lerp(leftColor, rightColor, (uiVertex.position.x - leftX) / uiElementWidth);  
                vertexList[i] = uiVertex;  
            }  
        }  
    }  
}
