/*
 * Runs a grounded attack over a fixed animation. Entry calls CorrigirLado(false), removes control
 * and adds 10 to Gana. On the single frame given by FrameImpulso, the character gets a horizontal
 * impulse with friction and two sounds play. Physics advances every frame. When the animation
 * ends, all physics inputs are passed as zero and the state switches to "Abaixado". DeAtaque
 * reports this state as an attack, and PodeCancelarNesteFrame bounds the frames in which it counts
 * as cancellable.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoTrafBaixoEmPe : EstadoPersonagem
    {
        public EstadoTrafBaixoEmPe(Personagem personagem)
            : base("TrafBaixoEmPe", "TrafBaixo", personagem)
        {
            
        }

        //-----

        private float Atrito
        {
            get
            {
                return Constantes.Cristiano.Float("TrafBaixoEmPe.Atrito");
            }
        }

        private float ImpulsoHorizontal
        {
            get
            {
                return Constantes.Cristiano.Float("TrafBaixoEmPe.ImpulsoHorizontal");
            }
        }
        
        private int PrimeiroFrameCancel
        {
            get
            {
                return Constantes.Cristiano.Int("TrafBaixoEmPe.PrimeiroFrameCancel");
            }
        }

        private int UltimoFrameCancel
        {
            get
            {
                return Constantes.Cristiano.Int("TrafBaixoEmPe.UltimoFrameCancel");
            }
        }

        private int FrameImpulso
        {
            get
            {
                return Constantes.Cristiano.Int("TrafBaixoEmPe.FrameImpulso");
            }
        }

        //-----

        public override bool DeAtaque
        {
            get
            {
                return true;
            }
        }
        
        //-----

        protected override IList<Som.FalaEstado> GerarFalasEstado()
        {
            return new List<Som.FalaEstado> { new Som.FalaEstado("RA3", 2), new Som.FalaEstado("RA10", 2), new Som.FalaEstado("RA11", 2) };
        }

        public override bool PodeCancelarNesteFrame(int frame)
        {
            // Both bounds are exclusive. With PrimeiroFrameCancel 5 and UltimoFrameCancel 10, only
            // frames 6 to 9 return true. Bounds that are equal or one apart leave no frame at all.
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "Especial2EmPe", "Especial1EmPe", "PrepararDashTras", "PrepararDashFrente", "TrafCimaEmPe", "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe"
            };
        }

        protected override void OnInicializar()
        {
            CorrigirLado(false);
            personagem.EstaControlavel = false;
            // Gana grows by 10 every time this state starts. The aerial TrafNoAr actions in this
            // document need Gana of at least 100 before they allow a cancel.
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            // The impulse is applied before AtualizarFisica in the same frame, so its motion
            // already starts on FrameImpulso. It fires only on that exact frame and is skipped if
            // that frame never occurs.
            if (frameAtual == FrameImpulso)
            {
                personagem.AplicarFisica(ImpulsoHorizontal, 0, Atrito, 0, 0, 0, true);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
            }

            personagem.AtualizarFisica();

            if (AnimacaoChegouAoFim())
            {
                // All physics inputs are passed as zero before the switch, replacing the impulse
                // and friction given on FrameImpulso.
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                personagem.ControladorEstados.TrocarEstado("Abaixado");
            }
        }
    }
}
