// Colore um sprite indexado: o canal vermelho do sprite é o índice (0-255) da cor na paleta PaletaAtual (textura 256x1).
texture PaletaAtual;

sampler TexturaSprite : register(s0);

sampler Paleta : register(s1) = sampler_state
{
    Texture = <PaletaAtual>;
    MinFilter = Point;
    MagFilter = Point;
    MipFilter = Point;
    AddressU = Clamp;
    AddressV = Clamp;
};

float4 AplicaPaleta(float4 cor : COLOR0, float2 coordenada : TEXCOORD0) : COLOR0
{
    float4 indice = tex2D(TexturaSprite, coordenada);
    float4 corPaleta = tex2D(Paleta, float2((indice.r * 255.0 + 0.5) / 256.0, 0.5));
    return corPaleta * indice.a * cor;
}

technique AplicaPaleta
{
    pass P0
    {
        PixelShader = compile ps_2_0 AplicaPaleta();
    }
}
