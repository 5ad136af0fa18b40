/*
 * Marker spark tied to one character. It registers itself in the HUD's left or right portrait slot
 * by player, follows the character's position each update, and moves its animation on. "XAmarelo"
 * becomes "XVermelho" after state frame 5 if no body box is active. Yellow or red becomes "Xcaido"
 * after frame 1 once on the ground, or "Xacertou" after frame 1 while the state id is "Dano03".
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Telas.Hud;

namespace Zalvovo.TrafMinimal.Sparks
{
    public class X : Spark
    {
        /// <summary>
        /// Kept so Update can read the character's position, state frame and body boxes.
        /// </summary>
        private readonly Personagem personagem;

        public X(Personagem personagem)
            : base("XAmarelo")
        {
            this.personagem = personagem;
            this.Posicao = new Vector2(personagem.Posicao.X, personagem.Posicao.Y);
            this.ViradoParaDireita = personagem.ViradoParaDireita;
            // Player one takes the left slot and any other index the right, replacing whatever
            // spark held that slot.
            if (personagem.IndiceJogador == IndiceJogador.Um)
                Servicos.Get<HudLuta>().XPortraits.XEsquerda = this;
            else
                Servicos.Get<HudLuta>().XPortraits.XDireita = this;
        }

        public override byte Alpha => byte.MaxValue;

        public override void Update(long frameJogo)
        {
            // Only the yellow animation turns red. A single active body box keeps it yellow.
            if (personagem.ControladorEstados.FrameAtual > 5 && Sprite.ControladorAnimacoes.AnimacaoAtual.Id == "XAmarelo")
            {
                bool temCaixaCorpoAtiva = false;
                foreach (CaixaColisao caixaColisao in personagem.CaixasColisaoCorpo)
                {
                    if (!caixaColisao.AreaAtual.IsEmpty)
                    {
                        temCaixaCorpoAtiva = true;
                        break;
                    }
                }
                if (!temCaixaCorpoAtiva)
                    Sprite.ControladorAnimacoes.TrocarAnimacao("XVermelho", false, 1);
            }
            // Set before base.Update, so that update uses the character's current position.
            this.Posicao = personagem.Posicao;
            base.Update(frameJogo);
            // Runs after base.Update and takes precedence: once the animation is "Xcaido", the
            // "Xacertou" check below no longer applies.
            if (personagem.ControladorEstados.FrameAtual > 1 && personagem.EstaNoChao && (Sprite.ControladorAnimacoes.AnimacaoAtual.Id == "XVermelho" || Sprite.ControladorAnimacoes.AnimacaoAtual.Id == "XAmarelo"))
                Sprite.ControladorAnimacoes.TrocarAnimacao("Xcaido", false, 1);
            // Returns unless all three hold: the state frame is past 1, the state id is "Dano03",
            // and the animation is still yellow or red.
            if (personagem.ControladorEstados.FrameAtual <= 1 || !(personagem.ControladorEstados.EstadoAtual.Id != "Dano03") || !(Sprite.ControladorAnimacoes.AnimacaoAtual.Id == "XVermelho" || Sprite.ControladorAnimacoes.AnimacaoAtual.Id == "XAmarelo"))
                return;
            Sprite.ControladorAnimacoes.TrocarAnimacao("Xacertou", false, 1);
        }
    }
}
