/*
 * Aerial back attack state whose timings come from Constantes. Entry removes control, sets
 * friction and adds 10 Gana. Update then zeroes the physics, plays sounds, applies the attack
 * impulse and restores control on their configured frames, and landing leads to Pousando. A hit
 * reported through OnAcertandoCorpo is stored and turned into one blood spark on the next Update
 * or on Finalizar.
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
    public class EstadoTrafTrasNoAr : EstadoPersonagem
    {
        /// <summary>
        /// Pending-blood flag. It is set on a body hit and cleared once its spark is drawn.
        /// </summary>
        private bool acertouCorpo;
        /// <summary>
        /// Hit data from the last OnAcertandoCorpo call, used for the blood spark's area.
        /// </summary>
        private DeteccaoColisoesAtaque deteccaoColisoesAtaque;

        public EstadoTrafTrasNoAr(Personagem personagem)
            : base("TrafTrasNoAr", "ArBotaoTras", personagem)
        {
        }

        private float Gravidade { get { return Constantes.Lourenco.Float("TrafTrasNoAr.Gravidade"); } }
        private float ImpulsoHorizontal { get { return Constantes.Lourenco.Float("TrafTrasNoAr.ImpulsoHorizontal"); } }
        private float ImpulsoVertical { get { return Constantes.Lourenco.Float("TrafTrasNoAr.ImpulsoVertical"); } }
        private float AtritoVertical { get { return Constantes.Lourenco.Float("TrafTrasNoAr.AtritoVertical"); } }
        private float AtritoHorizontal { get { return Constantes.Lourenco.Float("TrafTrasNoAr.AtritoHorizontal"); } }
        private int PrimeiroFrameCancel { get { return Constantes.Lourenco.Int("TrafTrasNoAr.PrimeiroFrameCancel"); } }
        private int UltimoFrameCancel { get { return Constantes.Lourenco.Int("TrafTrasNoAr.UltimoFrameCancel"); } }
        private int FrameZerarFisica { get { return Constantes.Lourenco.Int("TrafTrasNoAr.FrameZerarFisica"); } }
        private int FrameSom { get { return Constantes.Lourenco.Int("TrafTrasNoAr.FrameSom"); } }
        private int FrameImpulso { get { return Constantes.Lourenco.Int("TrafTrasNoAr.FrameImpulso"); } }
        private int FrameControlavel { get { return Constantes.Lourenco.Int("TrafTrasNoAr.FrameControlavel"); } }

        public override bool DeAtaque { get { return true; } }         

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>() {
                new FalaEstado("060", 3),
                new FalaEstado("063", 3),
                new FalaEstado("067", 3)
            };
        }

        /// <summary>
        /// Both bounds are exclusive. For example, with bounds 5 and 10, cancels are allowed on
        /// frames 6 to 9.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>() { "Especial1NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafNoAr", "PuloParedeDaDireita", "PuloParedeDaEsquerda", "DefenderNoAr"};
        }

        /// <summary>
        /// On leaving, friction is cleared and vertical acceleration is set back to this state's
        /// gravity, so the next state does not inherit the attack friction. A hit that arrived
        /// after the last Update still gets its blood.
        /// </summary>
        public override void Finalizar()
        {
            personagem.Atrito = Vector2.Zero;
            personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, Gravidade);
            InserirSangue();
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            personagem.Atrito = new Vector2(AtritoHorizontal, AtritoVertical);
            // Gana is added on every entry, whether or not the attack lands.
            personagem.Gana += 10;
            acertouCorpo = false;
        }

        public override void Update(int frameAtual)
        {
            // The blood spark uses the hit area saved by the latest OnAcertandoCorpo and is drawn
            // before the physics step.
            InserirSangue();
            personagem.AtualizarFisica();

            if (frameAtual == FrameZerarFisica) personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            if (frameAtual == FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Facão_teste2").Play();
            }
            if (frameAtual == FrameImpulso) personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade, true);
            // Control is off from entry until this frame. Until then, only the action cancel paths
            // that check PodeCancelarNesteFrame can interrupt.
            if (frameAtual == FrameControlavel) personagem.EstaControlavel = true;

            // Landing is checked on every frame, independent of the attack timeline, so touching
            // the floor early ends the attack.
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.ControladorEstados.TrocarEstado("Pousando", 1);
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }

        /// <summary>
        /// The flag is cleared before drawing, so each hit yields one spark even though both Update
        /// and Finalizar call this.
        /// </summary>
        private void InserirSangue()
        {
            if (acertouCorpo)
            {
                acertouCorpo = false;
                telaLuta.InserirSpark(new Sangue(deteccaoColisoesAtaque.AreaColisao, personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
            }
        }

        protected override void OnAcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque)
        {
            acertouCorpo = true;
            this.deteccaoColisoesAtaque = deteccaoColisoesAtaque;
        }        
    }
}
