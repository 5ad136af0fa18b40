/*
 * Plays CaidaAtacaTras on the ground. Entry sets the character grounded and without control. On
 * FrameImpulso it gets a horizontal impulse with friction and a dash sound, on FrameControlavel
 * control returns, and the end of the animation leads to "Gingando". Physics advances on every
 * frame, and PodeCancelarNesteFrame bounds a separate cancel window.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoLevantarTrafTras : EstadoPersonagem
    {
        public EstadoLevantarTrafTras(Personagem personagem)
            : base("LevantarTrafTras", "CaidaAtacaTras", personagem)
        {
            
        }

        //-----

        private float Atrito
        {
            get
            {
                return Constantes.Lucy.Float("LevantarTrafTras.Atrito");
            }
        }

        private float ImpulsoHorizontal
        {
            get
            {
                return Constantes.Lucy.Float("LevantarTrafTras.ImpulsoHorizontal");
            }
        }
        
        private int PrimeiroFrameCancel
        {
            get
            {
                return Constantes.Lucy.Int("LevantarTrafTras.PrimeiroFrameCancel");
            }
        }

        private int UltimoFrameCancel
        {
            get
            {
                return Constantes.Lucy.Int("LevantarTrafTras.UltimoFrameCancel");
            }
        }

        private int FrameImpulso
        {
            get
            {
                return Constantes.Lucy.Int("LevantarTrafTras.FrameImpulso");
            }
        }

        private int FrameControlavel
        {
            get
            {
                return Constantes.Lucy.Int("LevantarTrafTras.FrameControlavel");
            }
        }

        //-----

        public override bool PodeCancelarNesteFrame(int frame)
        {
            // Both bounds are exclusive. With PrimeiroFrameCancel 3 and UltimoFrameCancel 8,
            // frames 4 to 7 return true and frames 3 and 8 do not.
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "Especial2EmPe", "Especial1EmPe", "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar", "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe", "PrepararDashTras", "PrepararDashFrente", "PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto", "DefenderAbaixada", "DefenderEmPe", "Abaixar", "AndarFrente", "AndarTras"
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            personagem.EstaNoChao = true;
        }

        public override void Update(int frameAtual)
        {
            // The impulse is applied before AtualizarFisica, so it already moves the character on
            // FrameImpulso. It fires only on that exact frame.
            if (frameAtual == FrameImpulso)
            {
                personagem.AplicarFisica(ImpulsoHorizontal, 0, Atrito, 0, 0, 0, true);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
            }

            personagem.AtualizarFisica();

            // Control returns on this exact frame only. If FrameControlavel lies beyond the last
            // animation frame, the state ends without this line ever restoring control.
            if (frameAtual == FrameControlavel)
                personagem.EstaControlavel = true;
            
            if (AnimacaoChegouAoFim())
                personagem.ControladorEstados.TrocarEstado("Gingando");            
        }
    }
}
