/*
 * Builds a collision box for one entity from the named text parameters of a collision-box layer,
 * then gives the box's on-screen rectangle for the entity's current animation frame. The
 * constructor reads the parameters once. Attack boxes fill damage, force, pauses, flags and
 * reaction enums, defense boxes fill only Baixo and Cima, and any other type keeps every property
 * at its default. AreaAtual asks the layer for the keyframe of the sprite's current frame, places
 * a rectangle of that keyframe's size at the entity's position, and transforms it by the keyframe
 * origin and the entity's facing. Setting EstaViva to false makes the box report an empty area on
 * every frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal
{
    public class CaixaColisao
    {
        /// <summary>
        /// Entity whose position, facing and current animation frame drive AreaAtual.
        /// </summary>
        private readonly Entidade entidade;
        /// <summary>
        /// Layer that gives both the parameter strings read at construction and the keyframe for
        /// each animation frame.
        /// </summary>
        private readonly CamadaCaixaColisao camadaCaixaColisao;

        public Vector2 Forca { get; private set; }
        public int PausaAtacante { get; private set; }
        public int PausaOponente { get; private set; }
        public int Dano { get; private set; }
        public int DanoDefesa { get; private set; }
        public bool Baixo { get; private set; }
        public bool Cima { get; private set; }
        public bool Agarrao { get; private set; }
        public bool AgarraoInsoltavel { get; private set; }
        public ReacaoGolpeSolto ReacaoGolpeSolto { get; private set; }
        public ReacaoGolpeCombo ReacaoGolpeCombo { get; private set; }
        public TipoGolpe TipoGolpe { get; private set; }
        /// <summary>
        /// Publicly settable; while false, AreaAtual returns Rectangle.Empty without looking up any
        /// keyframe.
        /// </summary>
        public bool EstaViva { get; set; }

        /// <summary>
        /// Starts alive. A tipo other than Ataque or Defesa reads no parameters, so every property
        /// keeps its default.
        /// </summary>
        public CaixaColisao(Entidade entidade, CamadaCaixaColisao camadaCaixaColisao, TipoCaixaColisao tipo)
        {
            this.entidade = entidade;
            this.camadaCaixaColisao = camadaCaixaColisao;
            EstaViva = true;

            if (tipo == TipoCaixaColisao.Ataque)
            {
                PreencherPropriedadesAtaque();
            }
            else if (tipo == TipoCaixaColisao.Defesa)
            {
                PreencherPropriedadesDefesa();
            }
        }

        private void PreencherPropriedadesDefesa()
        {
            // A missing parameter (null) keeps the default false. A present value goes through
            // bool.Parse, which accepts only "true" or "false" (case-insensitive) and throws
            // FormatException on anything else.
            string baixo = camadaCaixaColisao.GetParametro("Baixo");
            if (baixo != null)
                Baixo = bool.Parse(baixo);

            string cima = camadaCaixaColisao.GetParametro("Cima");
            if (cima != null)
                Cima = bool.Parse(cima);
        }

        private void PreencherPropriedadesAtaque()
        {
            // Force is set only when both ForcaX and ForcaY are present. Either one alone leaves
            // Forca at Vector2.Zero. Both are parsed with Constantes.CultureInfoPtBr, not the
            // current culture.
            string forcaX = camadaCaixaColisao.GetParametro("ForcaX");
            string forcaY;
            if (forcaX != null)
            {
                forcaY = camadaCaixaColisao.GetParametro("ForcaY");
                if (forcaY != null)
                {
                    Forca = new Vector2(float.Parse(forcaX, Constantes.CultureInfoPtBr),
                        float.Parse(forcaY, Constantes.CultureInfoPtBr));
                }
            }

            // Integer parameters use int.Parse with the current culture. A present but non-numeric
            // value throws, and an absent one leaves 0.
            string pausaAtacante = camadaCaixaColisao.GetParametro("PausaAtacante");
            if (pausaAtacante != null)
                PausaAtacante = int.Parse(pausaAtacante);

            string pausaOponente = camadaCaixaColisao.GetParametro("PausaOponente");
            if (pausaOponente != null)
                PausaOponente = int.Parse(pausaOponente);

            string dano = camadaCaixaColisao.GetParametro("Dano");
            if (dano != null)
                Dano = int.Parse(dano);

            string danoDefesa = camadaCaixaColisao.GetParametro("DanoDefesa");
            if (danoDefesa != null)
                DanoDefesa = int.Parse(danoDefesa);

            string baixo = camadaCaixaColisao.GetParametro("Baixo");
            if (baixo != null)
                Baixo = bool.Parse(baixo);

            string cima = camadaCaixaColisao.GetParametro("Cima");
            if (cima != null)
                Cima = bool.Parse(cima);

            string agarrao = camadaCaixaColisao.GetParametro("Agarrao");
            if (agarrao != null)
                Agarrao = bool.Parse(agarrao);

            string agarraoInsoltavel = camadaCaixaColisao.GetParametro("AgarraoInsoltavel");
            if (agarraoInsoltavel != null)
                AgarraoInsoltavel = bool.Parse(agarraoInsoltavel);

            // Only the exact text "Dano02" selects Dano02. Any other present value, a misspelling
            // included, falls back to Dano01. An absent parameter keeps the enum default.
            string reacaoGolpeSolto = camadaCaixaColisao.GetParametro("ReacaoGolpeSolto");
            if (reacaoGolpeSolto != null)
            {
                if (reacaoGolpeSolto == "Dano02")
                    ReacaoGolpeSolto = ReacaoGolpeSolto.Dano02;
                else
                    ReacaoGolpeSolto = ReacaoGolpeSolto.Dano01;
            }

            string reacaoGolpeCombo = camadaCaixaColisao.GetParametro("ReacaoGolpeCombo");
            if (reacaoGolpeCombo != null)
            {
                // The match is case-sensitive. For example, "alternar" does not match "Alternar"
                // and lands in the default, Dano01.
                switch (reacaoGolpeCombo)
                {
                    case "Dano02":
                        ReacaoGolpeCombo = ReacaoGolpeCombo.Dano02;
                        break;
                    case "ManterAtual":
                        ReacaoGolpeCombo = ReacaoGolpeCombo.ManterAtual;
                        break;
                    case "Alternar":
                        ReacaoGolpeCombo = ReacaoGolpeCombo.Alternar;
                        break;
                    default:
                        ReacaoGolpeCombo = ReacaoGolpeCombo.Dano01;
                        break;
                }
            }

            string tipoGolpe = camadaCaixaColisao.GetParametro("TipoGolpe");
            if (tipoGolpe != null)
            {
                // Unknown or differently cased names fall back to Medio, not to the enum default.
                switch (tipoGolpe)
                {
                    case "Fraco":
                        TipoGolpe = TipoGolpe.Fraco;
                        break;
                    case "Forte":
                        TipoGolpe = TipoGolpe.Forte;
                        break;
                    case "Corte":
                        TipoGolpe = TipoGolpe.Corte;
                        break;
                    case "Especial":
                        TipoGolpe = TipoGolpe.Especial;
                        break;
                    default:
                        TipoGolpe = TipoGolpe.Medio;
                        break;
                }
            }
        }

        /// <summary>
        /// Worked example: for an entity at (100.7, 200.2) with a 30x40 keyframe, the coordinates
        /// are truncated, so the rectangle before the transform is (100, 200, 30, 40).
        /// </summary>
        public Rectangle AreaAtual
        {
            get
            {
                if (!EstaViva)
                    return Rectangle.Empty;
                // Each read looks up the keyframe again, so the area follows the sprite's current
                // animation frame.
                QuadroChaveCaixaColisao quadroChave =
                    camadaCaixaColisao.QuadroChavePorFrame(entidade.Sprite.ControladorAnimacoes.FrameAtual);
                // A frame with no keyframe, or with an empty one, makes the box inactive for that
                // frame.
                if (quadroChave == null || quadroChave.EstaVazio)
                    return Rectangle.Empty;
                Rectangle areaEntidade =
                    new Rectangle((int) entidade.Posicao.X, (int) entidade.Posicao.Y, (int) quadroChave.Tamanho.X,
                        (int) quadroChave.Tamanho.Y);
                // Only the keyframe origin and the entity's facing change the rectangle here. The
                // sprite effect is fixed to None and the rotation to Nula.
                return UtilRetangulo.TransformarRetangulo(areaEntidade, quadroChave.OrigemFinal, SpriteEffects.None,
                    TipoRotacao.Nula, entidade.ViradoParaDireita);
            }
        }
    }
}
