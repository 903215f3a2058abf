/*
 * After its camera renders, draws a screen-covering quad with a shader that writes only the alpha
 * channel. This sets every pixel's alpha to the alpha field (1) and leaves color untouched.
 */
using UnityEngine;

public class SpineRenderCamera : MonoBehaviour {


    Material mat;
    float alpha = 1f;

    void Start () {
        mat = new Material("Shader \"Hidden/Clear Alpha\" {Properties { _Alpha(\"Alpha\", Float)=1.0 } SubShader {    Pass {        ZTest Always Cull Off ZWrite Off        ColorMask A        SetTexture [_Dummy] {            constantColor(0,0,0,[_Alpha]) combine constant }    }}}");
    }

    void OnPostRender() {
        GL.PushMatrix();
        GL.LoadOrtho();

        mat.SetFloat("_Alpha", alpha);
        mat.SetPass(0);

        GL.Begin(GL.QUADS);

        // LoadOrtho maps the screen to the range 0..1, so these four corners cover the whole view.
        GL.Vertex3(0, 0, 0.1f);
        GL.Vertex3(1, 0, 0.1f);
        GL.Vertex3(1, 1, 0.1f);
        GL.Vertex3(0, 1, 0.1f);

        GL.End();
        GL.PopMatrix();
    }

	void Update () {
        
    }
}
