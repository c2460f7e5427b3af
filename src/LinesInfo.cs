/*
 * Shared drawing settings for pay lines (texture, shader and width), together with the lines
 * themselves.
 */
using UnityEngine;

[System.Serializable]
public class LinesInfo {

	public Texture lineBlock;
    public Shader lineShader;
    public float lineWidth;
    public LineInfo[] lineInfo;

}
