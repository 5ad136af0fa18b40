/*
 * Draws the fight screen's head-up display: gana and life panels, timer, round indicators,
 * portraits, names, hit counters and combo renderers for both sides. Initialize resolves shared
 * services and builds every element, each left element constructed with true and each right one
 * with false. Update advances only the flash, the two gana panels, the two life panels and
 * XPortraits; the combo renderers and other elements are only drawn. Drawing is split into a back
 * layer and a front layer so callers can place other drawing between them.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.Engine.Recursos;
using Zalvovo.Engine.Video;

namespace Zalvovo.TrafMinimal.Telas.Hud
{
    public class HudLuta : IServico
    {
        private TelaLuta telaLuta;
        private SpriteBatch spriteBatch;
        private GerenciadorVideoJogo gerenciadorVideoJogo;

        private PainelGana painelGanaEsquerda;
        private PainelGana painelGanaDireita;

        private PainelLife painelLifeEsquerda;
        private PainelLife painelLifeDireita;

        private Termometro termometro;

        private IndicadorRounds indicadorRoundsEsquerda;
        private IndicadorRounds indicadorRoundsDireita;

        private PortraitPersonagem portraitEsquerda;
        private PortraitPersonagem portraitDireita;

        private NomePersonagem nomePersonagemEsquerda;
        private NomePersonagem nomePersonagemDireita;

        private PiscaTela piscaTela;

        private SpriteFont fonteHits;
        
        public XPortraits XPortraits { get; private set;  }

        private RenderizadorLoopsCombos renderizadorLoopsCombosEsquerda;
        private RenderizadorLoopsCombos renderizadorLoopsCombosDireita;

        public void Initialize()
        {
            telaLuta = Servicos.Get<TelaLuta>();

            spriteBatch = Servicos.Get<SpriteBatch>();
            gerenciadorVideoJogo = Servicos.Get<GerenciadorVideoJogo>();

            painelGanaEsquerda = new PainelGana(true);
            painelGanaDireita = new PainelGana(false);

            painelLifeEsquerda = new PainelLife(true);
            painelLifeDireita = new PainelLife(false);

            termometro = new Termometro();

            indicadorRoundsEsquerda = new IndicadorRounds(true);
            indicadorRoundsDireita = new IndicadorRounds(false);

            portraitEsquerda = new PortraitPersonagem(true);
            portraitDireita = new PortraitPersonagem(false);

            nomePersonagemEsquerda = new NomePersonagem(true);
            nomePersonagemDireita = new NomePersonagem(false);

            piscaTela = new PiscaTela();

            XPortraits = new XPortraits();

            // The hit-count and timer text both use this one font, loaded by path under
            // DiretorioFontes.
            fonteHits = Servicos.Get<GerenciadorRecursos>().Load<SpriteFont>(Path.Combine(Diretorio.DiretorioFontes, "Hits"));

            renderizadorLoopsCombosEsquerda = new RenderizadorLoopsCombos(true);
            renderizadorLoopsCombosDireita = new RenderizadorLoopsCombos(false);
        }

        /// <summary>
        /// Takes the game frame number, which only piscaTela and the two life panels receive.
        /// </summary>
        public void Update(long frameJogo)
        {
            piscaTela.Update(frameJogo);

            painelGanaEsquerda.Update();
            painelGanaDireita.Update();

            painelLifeEsquerda.Update(frameJogo);
            painelLifeDireita.Update(frameJogo);

            XPortraits.Update();
        }

        public void DrawCamadaTras()
        {
            // PiscaTela draws before and outside the first Begin, so it must handle its own
            // drawing state.
            piscaTela.Draw();

            var matrizProjecao = gerenciadorVideoJogo.MatrizProjecao;

            // Panels, timer, rounds and names share one deferred batch with the game's sampler
            // state and projection.
            spriteBatch.Begin(SpriteSortMode.Deferred, null, gerenciadorVideoJogo.SamplerState, null, null, null, matrizProjecao);
            painelLifeEsquerda.Draw();
            painelLifeDireita.Draw();
            termometro.Draw();
            RenderizarTempo();
            indicadorRoundsEsquerda.Draw();
            indicadorRoundsDireita.Draw();
            nomePersonagemEsquerda.Draw();
            nomePersonagemDireita.Draw();
            spriteBatch.End();

            // Each portrait gets its own immediate, alpha-blended batch with the default sampler;
            // immediate mode sends each draw at once, so state a portrait changes during its Draw
            // applies to it, and the next Begin sets blend and sampler state again for the other.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, null, null, null, null, matrizProjecao);
            portraitEsquerda.Draw();
            spriteBatch.End();

            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, null, null, null, null, matrizProjecao);
            portraitDireita.Draw();
            spriteBatch.End();

            // XPortraits returns to the deferred batch settings, drawn last so it sits over both
            // portraits.
            spriteBatch.Begin(SpriteSortMode.Deferred, null, gerenciadorVideoJogo.SamplerState, null, null, null, matrizProjecao);
            XPortraits.Draw();
            spriteBatch.End();
        }

        public void DrawCamadaFrente()
        {
            spriteBatch.Begin(SpriteSortMode.Deferred, null, gerenciadorVideoJogo.SamplerState, null, null, null, gerenciadorVideoJogo.MatrizProjecao);

            painelGanaEsquerda.Draw();
            painelGanaDireita.Draw();

            // A counter appears only from two hits up; PersonagemDois's count is drawn on the left
            // at x 50 and PersonagemUm's on the right at x 550.
            if (telaLuta.PersonagemDois.IdentificadorCombos.QuantidadeAcertos > 1)
            {
                RenderizarHits(telaLuta.PersonagemDois, new Vector2(50, 100));
            }
            if (telaLuta.PersonagemUm.IdentificadorCombos.QuantidadeAcertos > 1)
            {
                RenderizarHits(telaLuta.PersonagemUm, new Vector2(550, 100));
            }
            renderizadorLoopsCombosEsquerda.Draw();
            renderizadorLoopsCombosDireita.Draw();
            spriteBatch.End();
        }

        private void RenderizarHits(Personagem personagem, Vector2 posicao)
        {
            spriteBatch.DrawString(fonteHits, personagem.IdentificadorCombos.QuantidadeAcertos + " Hits", posicao, Color.White);
        }

        private void RenderizarTempo()
        {
            // The "00" format pads to two digits, so 7 shows as "07" and 99 as "99".
            var tempo = telaLuta.TempoRestante.ToString("00");
            // Origin at half the measured size centres the text on (320, 47) whatever its width.
            spriteBatch.DrawString(fonteHits, tempo, new Vector2(320, 47), Color.White, 0f, fonteHits.MeasureString(tempo) / 2, 1f, SpriteEffects.None, 0);
        }

        /// <summary>
        /// Empty: no HUD element is reset by this method.
        /// </summary>
        public void Reiniciar()
        {
        }

        public void UnloadContent()
        {
            //NADA
        }
    }
}
