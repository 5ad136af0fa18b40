#ifdef GL_ES
precision mediump float;
precision mediump int;
#endif
uniform sampler2D ps_s0;
uniform sampler2D ps_s1;
varying vec4 vFrontColor;
varying vec4 vTexCoord0;
void main()
{
	vec4 indice = texture2D(ps_s0, vTexCoord0.xy);
	vec4 corPaleta = texture2D(ps_s1, vec2((indice.r * 255.0 + 0.5) / 256.0, 0.5));
	gl_FragColor = corPaleta * indice.a * vFrontColor;
}
