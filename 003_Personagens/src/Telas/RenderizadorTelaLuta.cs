/*
 * Draws each frame of the fight screen on top of services resolved once in the constructor:
 * scenery, the darkening overlay for special moves, both HUD layers, shadows, the three spark
 * layers and the two fighters' animation planes, interleaved so that they overlap in a fixed
 * order. Draw runs RenderizarEntidades first, then the debug overlays the Debugger flags turn on,
 * then the round announcement and the overlays for the current EstadoLuta. Every pass opens and
 * closes its own SpriteBatch Begin/End pair, because the sort mode, blend state and matrix can
 * only be set at Begin. Palettes are applied through a shared Effect whose PaletaAtual parameter
 * is set just before the sprite that uses it.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;
using Zalvovo.Engine.Recursos;
using Zalvovo.Engine.Video;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Telas.Hud;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using Microsoft.Xna.Framework.Input;

namespace Zalvovo.TrafMinimal.Telas
{
    public class RenderizadorTelaLuta
    {
        /// <summary>
        /// Fill colour drawn over the whole native resolution while the fight is in the Traf state,
        /// after scenery and shadows, so it covers them.
        /// </summary>
        private readonly Microsoft.Xna.Framework.Color corFundoTraf = new Microsoft.Xna.Framework.Color(47, 4, 29);

        private readonly RenderizadorSombras renderizadorSombras;
        private readonly Debugger debugger;
        private readonly Renderizador2D renderizador2D;
        private readonly SpriteBatch spriteBatch;
        private readonly SpriteFont fonteDebug;
        private readonly Effect aplicaPaleta;
        private readonly TelaLuta telaLuta;
        private readonly HudLuta hudLuta;
        private readonly Camera camera;
        private readonly AnuncioRound anuncioRound;
        private readonly GerenciadorVideoJogo gerenciadorVideoJogo;
        private readonly GerenciadorRecursos gerenciadorRecursos;
        private readonly Celula celulaDuelem;
        private readonly Vector2 posicaoDuelem;
        private readonly Celula celulaTraf;
        private readonly Vector2 posicaoTraf;
        private readonly Texture2D paletaAcertou;
        private readonly Texture2D paletaLevou;
        private readonly Celula celulaTriunfoEsquerda;
        private readonly Celula celulaTriunfoDireita;
        /// <summary>
        /// Black at alpha 150 of 255, about 59 percent opacity, drawn over the scenery while a
        /// special move is running.
        /// </summary>
        private readonly Color corFundoEspecial = new Color(0, 0, 0, 150);
        private readonly Vector2 posicaoTriufoEsquerda = new Vector2(52, 96);
        private readonly Vector2 posicaoTriufoDireita = new Vector2(396, 96);
        /// <summary>
        /// A list with the single shared template light, used in place of the scenery's lights when
        /// the debugger asks for the test light, so edits to FonteLuz.Template show up in the
        /// shadows at once.
        /// </summary>
        private readonly List<FonteLuz> fontesLuzTeste = new List<FonteLuz> { FonteLuz.Template };
        /// <summary>
        /// Resolves every collaborator from Servicos and caches the interface cells and their
        /// screen positions; since these are readonly, a change of native resolution after
        /// construction does not move the cached positions.
        /// </summary>
        public RenderizadorTelaLuta()
        {
            renderizadorSombras = Servicos.Get<RenderizadorSombras>();
            debugger = Servicos.Get<Debugger>();
            renderizador2D = Servicos.Get<Renderizador2D>();
            spriteBatch = Servicos.Get<SpriteBatch>();
            fonteDebug = Servicos.Get<SpriteFont>();
            aplicaPaleta = Servicos.Get<Effect>();
            telaLuta = Servicos.Get<TelaLuta>();
            hudLuta = Servicos.Get<HudLuta>();
            camera = Servicos.Get<Camera>();
            anuncioRound = Servicos.Get<AnuncioRound>();
            gerenciadorVideoJogo = Servicos.Get<GerenciadorVideoJogo>();
            gerenciadorRecursos = Servicos.Get<GerenciadorRecursos>();
            var depositos = Servicos.Get<ContainerDepositos>();

            var depositoInterface = depositos.SpriteSheets("Interface");

            celulaDuelem = depositoInterface.ObterSpriteSheet("2").ObterCelula("409");
            // Centre of the native screen in pixels, counted from 0; for example, a 320-pixel
            // width gives (320 - 1) / 2 = 159.5.
            var centroPalco = new Vector2((gerenciadorVideoJogo.LarguraResolucaoNativa - 1) / 2f, (gerenciadorVideoJogo.AlturaResolucaoNativa - 1) / 2f);
            // Centres the cell horizontally at a fixed Y of 114; with centre 159.5 and a cell 100
            // pixels wide, X is 159.5 - 50 = 109.5.
            posicaoDuelem = new Vector2(centroPalco.X - celulaDuelem.Superficie.Width / 2f, 114);

            celulaTraf = depositoInterface.ObterSpriteSheet("1").ObterCelula("131");
            posicaoTraf = new Vector2(centroPalco.X - celulaTraf.Superficie.Width / 2f, 70);

            paletaAcertou = gerenciadorRecursos.Load<Paleta8Bits>(@"Conteudo\Paletas\ganhou.plt").TexturaViradaParaDireita;
            paletaLevou = gerenciadorRecursos.Load<Paleta8Bits>(@"Conteudo\Paletas\perdeu.plt").TexturaViradaParaDireita;
            celulaTriunfoEsquerda = depositoInterface.ObterSpriteSheet("2").ObterCelula("411");
            celulaTriunfoDireita = depositoInterface.ObterSpriteSheet("2").ObterCelula("412");
        }

        /// <summary>
        /// Draw order decides what overlaps what: anything drawn later in this method appears over
        /// the fight scene.
        /// </summary>
        public void Draw()
        {
            // Desenha entidades, cenário e HUD
            RenderizarEntidades();

            // Collision and camera guides are drawn in world space, so they move with the camera.
            if (debugger.DeveDesenharCaixasColisao)
                RenderizarCaixasColisao();

            if (debugger.DeveDesenharPosicoes)
                RenderizarPosicoes();

            if (debugger.DeveDesenharInfoSombra)
                RenderizarDebugSombras();

            // Efeito "Round 1 / Round 2 / Round 3"
            if (!anuncioRound.Desapareceu)
                anuncioRound.Draw();

            // Only one of the Anuncio and Pose branches can run in a frame, but the Triunfo check
            // below is independent of them.
            if (telaLuta.Estado == EstadoLuta.Anuncio)
            {
                // Anúncio do round
                if (telaLuta.FramesEstado > 6)
                {
                    spriteBatch.Begin(SpriteSortMode.Deferred, null, gerenciadorVideoJogo.SamplerState, null, null, null, gerenciadorVideoJogo.MatrizProjecao);
                    {
                        spriteBatch.Draw(celulaDuelem.SpriteSheet.Textura, posicaoDuelem, celulaDuelem.Superficie, Color.White);
                    }
                    spriteBatch.End();
                }
            }
            else if (telaLuta.Estado == EstadoLuta.Pose)
            {
                // In Pose, the left triumph cell shows when only the second fighter was hit and
                // the right one when only the first was; if both or neither were hit, the batch
                // opens and closes with nothing drawn.
                spriteBatch.Begin(SpriteSortMode.Deferred, null, gerenciadorVideoJogo.SamplerState, null, null, null, gerenciadorVideoJogo.MatrizProjecao);
                {
                    if (telaLuta.PersonagemDoisFoiGolpeado && !telaLuta.PersonagemUmFoiGolpeado)
                    {
                        spriteBatch.Draw(celulaTriunfoEsquerda.SpriteSheet.Textura, posicaoTriufoEsquerda, celulaTriunfoEsquerda.Superficie, Color.White);
                    }
                    else if (!telaLuta.PersonagemDoisFoiGolpeado && telaLuta.PersonagemUmFoiGolpeado)
                    {
                        spriteBatch.Draw(celulaTriunfoDireita.SpriteSheet.Textura, posicaoTriufoDireita, celulaTriunfoDireita.Superficie, Color.White);
                    }
                }
                spriteBatch.End();
            }

            // The victory portrait starts on frame 30 of Triunfo, since the test is strictly
            // greater than 29.
            if (telaLuta.Estado == EstadoLuta.Triunfo && telaLuta.FramesEstado > 29)
            {
                // Portrait de vitória
                DesenharCelulaVitoria();
            }
        }

        /// <summary>
        /// Picks the portrait of the fighter that was not hit: the first one when the second was
        /// hit, otherwise the second, and centres it at Y 60.
        /// </summary>
        private void DesenharCelulaVitoria()
        {
            var personagem = (telaLuta.PersonagemDoisFoiGolpeado ? telaLuta.PersonagemUm : telaLuta.PersonagemDois);

            // Immediate mode sends each Draw to the device at once, so the palette pass applied
            // below is still active when the portrait is drawn.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, gerenciadorVideoJogo.SamplerState, null, null, null, gerenciadorVideoJogo.MatrizProjecao);

            var celula = personagem.CelulaPortraitVitoria;
            // The palette comes from the first fighter when VitoriasUm is exactly 2 and from the
            // second fighter in every other case, independently of which portrait was chosen
            // above.
            var texturaPaleta = telaLuta.VitoriasUm == 2 ? telaLuta.PersonagemUm.PaletaAtual() : telaLuta.PersonagemDois.PaletaAtual();

            // With no palette, no pass is applied and the portrait is drawn with the batch's
            // default shader.
            if (texturaPaleta != null)
            {
                aplicaPaleta.Parameters["PaletaAtual"].SetValue(texturaPaleta);
                aplicaPaleta.Techniques[0].Passes[0].Apply();
            }

            var centroPalco = (gerenciadorVideoJogo.LarguraResolucaoNativa - 1) / 2f;
            var posicaoCelula = new Vector2(centroPalco - celula.Superficie.Width / 2f, 60);

            spriteBatch.Draw(celula.SpriteSheet.Textura, posicaoCelula, celula.Superficie, Color.White);

            spriteBatch.End();
        }

        /// <summary>
        /// Builds the fight scene from back to front; the HUD and darkening steps are skipped in
        /// the Traf and Triunfo states, and DeveOcultarTudo leaves out scenery, shadows, sparks and
        /// HUD while still drawing both fighters.
        /// </summary>
        private void RenderizarEntidades()
        {
            var personagemUm = telaLuta.PersonagemUm;
            var personagemDois = telaLuta.PersonagemDois;
            var cenario = telaLuta.Cenario;

            // Shadows use either the scenery's own lights or the single test light.
            var fontesLuz = debugger.DeveUtilizarLuzTeste ? fontesLuzTeste : cenario.FontesLuz;
            
            if (!debugger.DeveOcultarTudo)
                RenderizarCenario(cenario);

            // The darkening and back HUD layer are drawn after the scenery but before shadows and
            // fighters, so those stay undimmed.
            if (telaLuta.Estado != EstadoLuta.Traf && telaLuta.Estado != EstadoLuta.Triunfo && !debugger.DeveOcultarTudo && !debugger.DeveOcultarHud)
            {
                // Escurecemos a tela quando um dos personagens está realizando seu especial
                if ((((EstadoPersonagem)personagemUm.ControladorEstados.EstadoAtual).Especial && !((EstadoPersonagem)personagemUm.ControladorEstados.EstadoAtual).InibeTelaEscura) ||
                    (((EstadoPersonagem)personagemDois.ControladorEstados.EstadoAtual).Especial && !((EstadoPersonagem)personagemDois.ControladorEstados.EstadoAtual).InibeTelaEscura))
                {
                    // Either fighter alone is enough to darken the screen, provided its current
                    // state is a special and does not set InibeTelaEscura. Both casts require
                    // EstadoAtual to be an EstadoPersonagem, otherwise they throw
                    // InvalidCastException.
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend, gerenciadorVideoJogo.SamplerState, null, null, null, gerenciadorVideoJogo.MatrizProjecao);
                    renderizador2D.DesenharRetangulo(new Rectangle(0, 0, gerenciadorVideoJogo.LarguraResolucaoNativa, gerenciadorVideoJogo.AlturaResolucaoNativa), corFundoEspecial, true);
                    spriteBatch.End();
                }

                // Desenhos da camada de trás da HUD do portrait do lutador, life, intensidade e score
                hudLuta.DrawCamadaTras();
            }

            // Shadows go after the darkening and before the fighters, so the fighters are drawn
            // over their own shadows.
            if (!debugger.DeveOcultarTudo)
            {
                // Renderiza as sombras das entidades. Leva em consideração o estado de cada uma
                renderizadorSombras.Renderizar(personagemUm, fontesLuz, cenario.AlturaChao);
                renderizadorSombras.Renderizar(personagemDois, fontesLuz, cenario.AlturaChao);
            }

            // This fill is drawn after scenery and shadows, so in Traf only sparks and fighters
            // remain visible over the solid colour.
            if (telaLuta.Estado == EstadoLuta.Traf)
            {
                var matriz = gerenciadorVideoJogo.MatrizProjecao;

                spriteBatch.Begin(SpriteSortMode.BackToFront, null, gerenciadorVideoJogo.SamplerState, null, null, null, matriz);
                renderizador2D.DesenharRetangulo(new Rectangle(0, 0, gerenciadorVideoJogo.LarguraResolucaoNativa, gerenciadorVideoJogo.AlturaResolucaoNativa), corFundoTraf, true);
                spriteBatch.End();
            }

            // Both stay null, so every plane below falls back to the palette each fighter reports
            // for that layer's final mirroring.
            Texture2D paletaUm = null;
            Texture2D paletaDois = null;

            // Camada mais baixa dos sparks
            if (!debugger.DeveOcultarTudo)
            {
                // Back sparks use camera.Matriz and are drawn before any fighter plane, so they
                // appear behind both fighters.
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, gerenciadorVideoJogo.SamplerState, null, null, null, camera.Matriz);
                {
                    foreach (var spark in telaLuta.SparksTras)
                    {
                        var alpha = spark.Alpha;

                        // Sparks draw only their middle plane, with their own alpha and no forced
                        // palette.
                        RenderizarPlanoEntidade(spark.Sprite.ControladorAnimacoes.AnimacaoAtual.PlanoMeio, spark, null, alpha);
                    }
                }
                spriteBatch.End();
            }

            // Immediate mode lets each layer apply its own palette pass before its sprite is
            // drawn; in Deferred mode the passes would not line up with their sprites.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, gerenciadorVideoJogo.SamplerState, null, null, null, camera.Matriz);
            {
                // Camadas de trás
                RenderizarPlanoEntidade(personagemDois.Sprite.ControladorAnimacoes.AnimacaoAtual.PlanoTras, personagemDois, paletaDois);
                RenderizarPlanoEntidade(personagemUm.Sprite.ControladorAnimacoes.AnimacaoAtual.PlanoTras, personagemUm, paletaUm);

                // Camadas do meio e de trás
                RenderizarPlanoEntidade(personagemDois.Sprite.ControladorAnimacoes.AnimacaoAtual.PlanoMeio, personagemDois, paletaDois);
                
                // The Immediate batch is closed and reopened so the middle sparks sit between the
                // second fighter's middle plane and the first fighter's; when everything is hidden
                // there is no split and these sparks are not drawn.
                if (!debugger.DeveOcultarTudo)
                {
                    spriteBatch.End();

                    spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, gerenciadorVideoJogo.SamplerState, null, null, null, camera.Matriz);
                    {
                        // Camada do meio dos sparks
                        foreach (var spark in telaLuta.SparksMeio)
                        {
                            var alpha = spark.Alpha;

                            RenderizarPlanoEntidade(spark.Sprite.ControladorAnimacoes.AnimacaoAtual.PlanoMeio, spark, null, alpha);
                        }
                    }
                    spriteBatch.End();

                    // Reopens the same Immediate setup so the remaining fighter planes can keep
                    // applying palettes per layer.
                    spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, gerenciadorVideoJogo.SamplerState, null, null, null, camera.Matriz);
                }

                // Camadas do meio e da frente
                RenderizarPlanoEntidade(personagemUm.Sprite.ControladorAnimacoes.AnimacaoAtual.PlanoMeio, personagemUm, paletaUm);
                RenderizarPlanoEntidade(personagemDois.Sprite.ControladorAnimacoes.AnimacaoAtual.PlanoFrente, personagemDois, paletaDois);

                // Camadas da frente
                RenderizarPlanoEntidade(personagemUm.Sprite.ControladorAnimacoes.AnimacaoAtual.PlanoFrente, personagemUm, paletaUm);
            }
            spriteBatch.End();

            // Front sparks and the front HUD layer are drawn last, over both fighters.
            if (!debugger.DeveOcultarTudo)
            {
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, gerenciadorVideoJogo.SamplerState, null, null, null, camera.Matriz);
                {
                    // Camada mais alta dos sparks
                    foreach (var spark in telaLuta.SparksFrente)
                    {
                        var alpha = spark.Alpha;

                        RenderizarPlanoEntidade(spark.Sprite.ControladorAnimacoes.AnimacaoAtual.PlanoMeio, spark, null, alpha);
                    }
                }
                spriteBatch.End();

                if (telaLuta.Estado != EstadoLuta.Traf && telaLuta.Estado != EstadoLuta.Triunfo && !debugger.DeveOcultarHud)
                {
                    // Camada da frente da HUD do portrait do lutador, life, intensidade e score
                    hudLuta.DrawCamadaFrente();
                }
            }
        }

        /// <summary>
        /// Each scenery layer needs its own batch because its parallax translation and scale
        /// produce a different camera matrix, and a matrix can only be set at Begin.
        /// </summary>
        private void RenderizarCenario(Cenario cenario)
        {
            foreach (CamadaAnimacao camada in cenario.Sprite.ControladorAnimacoes.AnimacaoAtual.PlanoMeio.Camadas)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend, gerenciadorVideoJogo.SamplerState, null, null, null, camera.MatrizPorParallax(camada.TranslacaoParallax, camada.EscalaParallax));
                RenderizarCamadaEntidade(camada, cenario);
                spriteBatch.End();
            }
        }

        /// <summary>
        /// Draws the keyframe a layer holds for the entity's current animation frame. An explicit
        /// palette wins; otherwise the entity provides one for the final mirroring. Alpha 255 is
        /// fully opaque, and lower values fade the sprite through the vertex colour.
        /// </summary>
        private void RenderizarCamadaEntidade(CamadaAnimacao camada, Entidade entidade, Texture2D paleta = null, byte alpha = 255)
        {
            // Layers without a keyframe on this frame return null and are skipped, so a layer can
            // be absent for part of an animation.
            var quadroChave = camada.QuadroChavePorFrame(entidade.Sprite.ControladorAnimacoes.FrameAtual);

            // Se nenhuma camada possui a chave na animação atual, vai para a próxima
            if (quadroChave == null || quadroChave.Celula == null) return;

            // Combines the keyframe's mirroring and rotation with the facing direction into the
            // final mirroring that the entity's palette lookup needs.
            var espelhamentoFinal = UtilRetangulo.ObterEspelhamentoFinal(quadroChave.TipoEspelhamento, quadroChave.TipoRotacao, entidade.ViradoParaDireita);

            // Paleta está nula? Passamos o valor da paleta do personagem no momento (Que é buscada em um array de paletas)
            paleta = paleta ?? entidade.PaletaAtual(espelhamentoFinal);
            
            if (paleta != null)
            {
                // Setting the parameter and applying the pass take effect on the draw that follows
                // only when the surrounding batch is Immediate.
                aplicaPaleta.Parameters["PaletaAtual"].SetValue(paleta);
                aplicaPaleta.Techniques[0].Passes[0].Apply();
            }

            renderizador2D.DesenharSprite(quadroChave.Celula.SpriteSheet.Textura, quadroChave.Celula.Superficie, quadroChave.OrigemFinal, tipoEspelhamento: quadroChave.TipoEspelhamento, tipoRotacao: quadroChave.TipoRotacao, posicao: entidade.Posicao, viradoParaDireita: entidade.ViradoParaDireita, cor: new Color(255, 255, 255, (int)alpha));
        }

        /// <summary>
        /// Draws a plane's layers in list order, so later layers land on top of earlier ones.
        /// </summary>
        private void RenderizarPlanoEntidade(PlanoAnimacao plano, Entidade entidade, Texture2D paleta = null, byte alpha = 255)
        {
            foreach (CamadaAnimacao camada in plano.Camadas)
                RenderizarCamadaEntidade(camada, entidade, paleta, alpha);
        }

        /// <summary>
        /// Floor, walls and camera guides are drawn before the boxes, so the boxes appear over the
        /// guide lines.
        /// </summary>
        private void RenderizarCaixasColisao()
        {
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, gerenciadorVideoJogo.SamplerState, null, null, null, camera.Matriz);
            {
                RenderizarLinhas();

                RenderizarCaixasColisaoEntidade(telaLuta.PersonagemUm);
                RenderizarCaixasColisaoEntidade(telaLuta.PersonagemDois);
            }
            spriteBatch.End();
        }

        private void RenderizarPosicoes()
        {
            // Begin with no arguments uses no matrix, so these labels are placed in raw screen
            // pixels and ignore the camera and the native projection.
            spriteBatch.Begin();
            {
                spriteBatch.DrawString(
                    fonteDebug,
                    string.Format("P1.X = {0}, P1.Y = {1}", telaLuta.PersonagemUm.Posicao.X, telaLuta.PersonagemUm.Posicao.Y),
                    new Vector2(20, 100),
                    Color.White
                    );

                spriteBatch.DrawString(
                    fonteDebug,
                    string.Format("P2.X = {0}, P2.Y = {1}", telaLuta.PersonagemDois.Posicao.X, telaLuta.PersonagemDois.Posicao.Y),
                    new Vector2(20, 150),
                    Color.White
                    );
            }
            spriteBatch.End();
        }

        /// <summary>
        /// Shows the current values of the shared template light at fixed screen positions 20
        /// pixels apart. This method only reads those values and never changes them; the digits in
        /// each label are text only here.
        /// </summary>
        private void RenderizarDebugSombras()
        {
            spriteBatch.Begin();
            {
                spriteBatch.DrawString(
                    fonteDebug,
                    string.Format("Pos.X = {0}, Pos.Y = {1}", FonteLuz.Template.Posicao.X, FonteLuz.Template.Posicao.Y),
                    new Vector2(10, 10),
                    Color.White
                    );

                spriteBatch.DrawString(
                    fonteDebug,
                    string.Format("1: {0}", FonteLuz.Template.DeForaParaDentro ? "Para cima" : "Para baixo"),
                    new Vector2(10, 30),
                    Color.White
                    );

                spriteBatch.DrawString(
                    fonteDebug,
                    string.Format("2(-) 3(+): Pixels de afunilamento = {0}", FonteLuz.Template.PixelsAfunilamento),
                    new Vector2(10, 50),
                    Color.White
                    );

                spriteBatch.DrawString(
                    fonteDebug,
                    string.Format("4(-) 5(+): Fator de projecao = {0}", FonteLuz.Template.FatorProjecao),
                    new Vector2(10, 70),
                    Color.White
                    );

                spriteBatch.DrawString(
                    fonteDebug,
                    string.Format("6(-) 7(+): Alpha inicial = {0}", FonteLuz.Template.CorSombraInicial.A),
                    new Vector2(10, 90),
                    Color.White
                    );

                spriteBatch.DrawString(
                    fonteDebug,
                    string.Format("8(-) 9(+): Alpha final = {0}", FonteLuz.Template.CorSombraFinal.A),
                    new Vector2(10, 110),
                    Color.White
                    );

                spriteBatch.DrawString(
                    fonteDebug,
                    string.Format("0: Filtro = {0}", FonteLuz.Template.SamplerState),
                    new Vector2(10, 130),
                    Color.White
                    );
            }
            spriteBatch.End();
        }

        /// <summary>
        /// Guides in world space: the floor line at AlturaChao spanning the scenery width, the two
        /// walls from the top down to the floor, and the camera margins.
        /// </summary>
        private void RenderizarLinhas()
        {
            // Chão
            renderizador2D.DesenharLinha(new Vector2(0, telaLuta.Cenario.AlturaChao), new Vector2(telaLuta.Cenario.Largura, telaLuta.Cenario.AlturaChao), Color.Black);

            // Paredes
            renderizador2D.DesenharLinha(new Vector2(telaLuta.Cenario.XParedeEsquerda, 0), new Vector2(telaLuta.Cenario.XParedeEsquerda, telaLuta.Cenario.AlturaChao), Color.Black);
            renderizador2D.DesenharLinha(new Vector2(telaLuta.Cenario.XParedeDireita, 0), new Vector2(telaLuta.Cenario.XParedeDireita, telaLuta.Cenario.AlturaChao), Color.Black);

            // Câmera
            var retangulo = camera.AreaAtualExibida();

            // Vertical guides 100 pixels inside the visible area; Right is exclusive, hence the
            // minus 1. With X 0 and width 320, they fall at 100 and 319 - 100 = 219.
            var margem = 100;
            renderizador2D.DesenharLinha(new Vector2(retangulo.X + margem, 0), new Vector2(retangulo.X + margem, camera.AreaPalco.Bottom), Color.Purple); // MEIO DA TELA -> LINHA ESQUERDA
            renderizador2D.DesenharLinha(new Vector2(retangulo.Right - 1 - margem, 0), new Vector2(retangulo.Right - 1 - margem, camera.AreaPalco.Bottom), Color.Purple); // MEIO DA TELA -> LINHA DIREITA

            // Horizontal guides 50 pixels inside the top and bottom of the visible area, spanning
            // the whole stage width.
            var margemY = 50;
            renderizador2D.DesenharLinha(new Vector2(0, retangulo.Y + margemY), new Vector2(camera.AreaPalco.Right, retangulo.Y + margemY), Color.Purple);
            renderizador2D.DesenharLinha(new Vector2(0, retangulo.Bottom - 1 - margemY), new Vector2(camera.AreaPalco.Right, retangulo.Bottom - 1 - margemY), Color.Purple);

            // Cruz
            renderizador2D.DesenharCruz(telaLuta.PersonagemUm.Posicao, Color.Yellow);
            renderizador2D.DesenharCruz(telaLuta.PersonagemDois.Posicao, Color.Yellow);
            
            // A second cross 160 pixels above each fighter's position, as a fixed height marker.
            renderizador2D.DesenharCruz(new Vector2(telaLuta.PersonagemUm.Posicao.X, telaLuta.PersonagemUm.Posicao.Y - 160), Color.Yellow);
            renderizador2D.DesenharCruz(new Vector2(telaLuta.PersonagemDois.Posicao.X, telaLuta.PersonagemDois.Posicao.Y - 160), Color.Yellow);
        }

        /// <summary>
        /// Draws every non-empty collision box of the entity's current frame in the keyframe's own
        /// colour.
        /// </summary>
        private void RenderizarCaixasColisaoEntidade(Entidade entidade)
        {
            foreach (Camada camada in entidade.Sprite.ControladorAnimacoes.AnimacaoAtual.PlanoCaixaColisao.Camadas)
            {
                // The cast assumes this plane only holds collision-box keyframes; a null result
                // passes through the cast and is skipped below.
                var quadroChaveCaixaColisao = (QuadroChaveCaixaColisao)camada.QuadroChavePorFrame(entidade.Sprite.ControladorAnimacoes.FrameAtual);

                // Se nenhuma camada possui a chave na animação atual, vai para a próxima
                if (quadroChaveCaixaColisao == null || quadroChaveCaixaColisao.EstaVazio) continue;

                // Sizes are truncated to int, and the rectangle starts at the entity's position
                // before being moved by the keyframe origin.
                var caixaColisao = new Rectangle((int)entidade.Posicao.X, (int)entidade.Posicao.Y, (int)quadroChaveCaixaColisao.Tamanho.X, (int)quadroChaveCaixaColisao.Tamanho.Y);
                // No mirroring or rotation is passed, so only the origin and the facing direction
                // shape the final box.
                caixaColisao = UtilRetangulo.TransformarRetangulo(caixaColisao, quadroChaveCaixaColisao.OrigemFinal, SpriteEffects.None, TipoRotacao.Nula, entidade.ViradoParaDireita);

                renderizador2D.DesenharRetangulo(caixaColisao, quadroChaveCaixaColisao.Cor);
            }
        }
    }
}
