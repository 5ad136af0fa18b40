/*
 * Aerial special whose timings all come from Constantes. Entry costs 200 Gana and applies a
 * preparation impulse and a special spark. Later frames start a slow motion on the opponent, apply
 * the jump impulse and play slicing sounds. A body hit reported through OnAcertandoCorpo stops
 * vertical motion once, before the descent gravity frame. On landing, the state picks one of two
 * landing states depending on whether the fall-on-back frame was reached.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoEspecial1NoAr : EstadoPersonagem
    {
        /// <summary>
        /// Set by OnAcertandoCorpo and read in Update to stop vertical motion after a hit.
        /// </summary>
        private bool acertouCorpo;
        /// <summary>
        /// Guards the stop so it happens only once per use of the state, even though acertouCorpo
        /// stays true.
        /// </summary>
        private bool zerouFisica;

        public EstadoEspecial1NoAr(Personagem personagem) : base("Especial1NoAr", "EspecialAr01", personagem)
        {
            Especial = true;
        }

        private float ImpulsoHorizontalPreparando { get { return Constantes.Lourenco.Float("Especial1NoAr.ImpulsoHorizontalPreparando"); } }
        private float ImpulsoVerticalPreparando { get { return Constantes.Lourenco.Float("Especial1NoAr.ImpulsoVerticalPreparando"); } }
        private float GravidadePulo { get { return Constantes.Lourenco.Float("Especial1NoAr.GravidadePulo"); } }
        private float ImpulsoVerticalPulo { get { return Constantes.Lourenco.Float("Especial1NoAr.ImpulsoVerticalPulo"); } }
        private float ImpulsoHorizontalPulo { get { return Constantes.Lourenco.Float("Especial1NoAr.ImpulsoHorizontalPulo"); } }
        private int FrameImpulso { get { return Constantes.Lourenco.Int("Especial1NoAr.FrameImpulso"); } }
        private int FrameSom1 { get { return Constantes.Lourenco.Int("Especial1NoAr.FrameSom1"); } }
        private int FrameSom2 { get { return Constantes.Lourenco.Int("Especial1NoAr.FrameSom2"); } }
        private int FrameSom3 { get { return Constantes.Lourenco.Int("Especial1NoAr.FrameSom3"); } }
        private int FrameSom4 { get { return Constantes.Lourenco.Int("Especial1NoAr.FrameSom4"); } }
        private int FrameSom5 { get { return Constantes.Lourenco.Int("Especial1NoAr.FrameSom5"); } }
        private int FrameSom6 { get { return Constantes.Lourenco.Int("Especial1NoAr.FrameSom6"); } }
        private int FrameSom7 { get { return Constantes.Lourenco.Int("Especial1NoAr.FrameSom7"); } }
        private int FrameSom8 { get { return Constantes.Lourenco.Int("Especial1NoAr.FrameSom8"); } }
        private int FrameCairDeCostas { get { return Constantes.Lourenco.Int("Especial1NoAr.FrameCairDeCostas"); } }
        private int TotalFrames { get { return Constantes.Lourenco.Int("Especial1NoAr.TotalFrames"); } }
        private int InicioPausa { get { return Constantes.Lourenco.Int("Especial1NoAr.InicioPausa"); } }
        private int FimPausa { get { return Constantes.Lourenco.Int("Especial1NoAr.FimPausa"); } }
        private int FrameGravidadeDescida { get { return Constantes.Lourenco.Int("Especial1NoAr.FrameGravidadeDescida"); } }
        private float GravidadeDescida { get { return Constantes.Lourenco.Float("Especial1NoAr.GravidadeDescida"); } }

        /// <summary>
        /// EstadoDefenderEmPeCiclo reads this flag on the opponent to decide when to leave its
        /// guard.
        /// </summary>
        public override bool DeAtaque { get { return true; } }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>() { new FalaEstado("084", 3) };
        }

        protected override void OnInicializar()
        {
            CorrigirLado();
            personagem.EstaControlavel = false;
            personagem.AplicarFisica(ImpulsoHorizontalPreparando, ImpulsoVerticalPreparando, 0, 0, 0, 0, true);
            telaLuta.InserirSpark(new Especial(personagem), PosicaoNaCamada.Frente);
            // When entered through AcaoEspecial1NoAr, Gana was at least 200. For example, 250
            // leaves 50.
            personagem.Gana -= 200;

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Magia_Pegando").Play();
            // Both flags are reset here so that an earlier use of this instance does not carry its
            // hit into this one.
            acertouCorpo = false;
            zerouFisica = false;
        }

        public override void Update(int frameAtual)
        {
            // Player one triggers one frame later than player two. For example, with InicioPausa
            // 10, player one starts the slow motion at frame 11 and player two at frame 10.
            if (frameAtual == InicioPausa + (personagem.IndiceJogador == IndiceJogador.Um ? 1 : 0))
            {
                adversario.SlowMotion = new SlowMotion(TotalFrames, InicioPausa, FimPausa);
            }

            // A single call replaces the preparation impulse with the jump impulse and gravity.
            if (frameAtual == FrameImpulso)
            {
                personagem.AplicarFisica(ImpulsoHorizontalPulo, ImpulsoVerticalPulo, 0, 0, 0, GravidadePulo, true);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
            }
            // After a hit, vertical speed and acceleration are zeroed once, keeping X unchanged. A
            // hit at or after FrameGravidadeDescida no longer triggers this.
            if (acertouCorpo && !zerouFisica && frameAtual < FrameGravidadeDescida)
            {
                zerouFisica = true;
                personagem.Velocidade = new Vector2(personagem.Velocidade.X, 0);
                personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, 0);
            }
            // Downward acceleration is set here whether or not a hit stopped the fall, and X
            // acceleration is kept.
            if (frameAtual == FrameGravidadeDescida)
            {
                personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, GravidadeDescida);
            }

            // The sound triggers read the sprite animation's own frame rather than frameAtual.
            // Som1 and Som8 share one sound, and Som2 to Som7 share another.
            if (personagem.Sprite.ControladorAnimacoes.FrameAtual == FrameSom1
                || personagem.Sprite.ControladorAnimacoes.FrameAtual == FrameSom8)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }
            if (personagem.Sprite.ControladorAnimacoes.FrameAtual == FrameSom2
                || personagem.Sprite.ControladorAnimacoes.FrameAtual == FrameSom3
                || personagem.Sprite.ControladorAnimacoes.FrameAtual == FrameSom4
                || personagem.Sprite.ControladorAnimacoes.FrameAtual == FrameSom5
                || personagem.Sprite.ControladorAnimacoes.FrameAtual == FrameSom6
                || personagem.Sprite.ControladorAnimacoes.FrameAtual == FrameSom7)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
            }
            
            personagem.AtualizarFisica();
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                // Landing before FrameCairDeCostas goes to the special's own landing state. At or
                // after that frame, Pousando is used instead, with a different sound.
                if (frameAtual < FrameCairDeCostas)
                {
                    personagem.ControladorEstados.TrocarEstado("Especial1NoArPousando", 1);
                    Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Corpo Caindo 1").Play();
                }
                else
                {
                    personagem.ControladorEstados.TrocarEstado("Pousando", 1);
                    Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
                }
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
            }
        }

        protected override void OnAcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque)
        {
            // This only records the hit. The stop is applied by the check in the next Update.
            acertouCorpo = true;
        }
    }
}
