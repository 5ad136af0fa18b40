/*
 * Performs CristianoB's standing low traf. Entry corrects facing, locks control and adds 10 Gana.
 * At FrameImpulso it pushes forward with friction Atrito and plays two sounds. When the animation
 * ends, physics is re-applied with no arguments and the state drops into Abaixado rather than
 * Gingando. It is an attacking state with a cancel window into the listed specials, dash
 * preparations and other standing trafs.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Microsoft.Xna.Framework;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoTrafBaixoEmPe : EstadoPersonagem
    {
    		private float Atrito { get { return Constantes.CristianoB.Float("TrafBaixoEmPe.Atrito"); } }
        private float ImpulsoHorizontal { get { return Constantes.CristianoB.Float("TrafBaixoEmPe.ImpulsoHorizontal"); } }
        private int PrimeiroFrameCancel { get { return Constantes.CristianoB.Int("TrafBaixoEmPe.PrimeiroFrameCancel"); } }
        private int UltimoFrameCancel { get { return Constantes.CristianoB.Int("TrafBaixoEmPe.UltimoFrameCancel"); } }
        private int FrameImpulso { get { return Constantes.CristianoB.Int("TrafBaixoEmPe.FrameImpulso"); } }

        public EstadoTrafBaixoEmPe(Personagem personagem) : base("TrafBaixoEmPe", "TrafBaixo", personagem) { }

        public override bool DeAtaque { get { return true; } }

        /// <summary>
        /// Both bounds are exclusive, so cancelling works only on frames strictly between
        /// PrimeiroFrameCancel and UltimoFrameCancel.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "Especial2EmPe",
                "Especial1EmPe",
                "PrepararDashTras",
                "PrepararDashFrente",
                "TrafCimaEmPe",
                "TrafFrenteEmPe",
                "TrafTrasEmPe",
                "TrafEmPe"
            };
        }

        protected override void OnInicializar()
        {
            CorrigirLado(false);
            personagem.EstaControlavel = false;

            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            // Before FrameImpulso, physics runs with whatever motion the character brought into
            // the state. The forward push begins only on that exact frame.
            if (frameAtual == FrameImpulso)
            {
                personagem.AplicarFisica(ImpulsoHorizontal, 0, Atrito);

                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
            	Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
                
            }

            // Physics advances every frame, including the impulse frame, so the push moves the
            // character right away.
            personagem.AtualizarFisica();
            
            if (AnimacaoChegouAoFim())
            {
            	personagem.AplicarFisica();
                // Unlike the other standing trafs shown, this one ends in Abaixado.
                personagem.ControladorEstados.TrocarEstado("Abaixado");
            }
        }
    }
}
