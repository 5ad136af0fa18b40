/*
 * Runs a dash move for the Lourenco character as a state of its state machine. On start it locks
 * control, gives the character a horizontal push with friction, inserts a dash spark in front and
 * plays a sound. Each frame it advances the physics and restores control at a configured frame.
 * When the animation ends, it clears the motion and switches to the "Abaixado" state.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Personagens;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoDashTrasLongo : EstadoPersonagem
    {
        public EstadoDashTrasLongo(Personagem personagem)
            : base("DashTrasLongo", "Dash02", personagem)
        {
            
        }

        //-----

        private float Atrito
        {
            get
            {
                return Constantes.Lourenco.Float("DashTrasLongo.Atrito");
            }
        }

        private float ImpulsoHorizontal
        {
            get
            {
                return Constantes.Lourenco.Float("DashTrasLongo.ImpulsoHorizontal");
            }
        }

        private int FrameControlavel
        {
            get
            {
                return Constantes.Lourenco.Int("DashTrasLongo.FrameControlavel");
            }
        }
        

        //-----

        protected override IList<Som.FalaEstado> GerarFalasEstado()
        {
            return new List<Som.FalaEstado> { new Som.FalaEstado("053", 2) };
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string> { "Especial2EmPe", "Especial1EmPe", "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe", "PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto" };
        }

        protected override void OnInicializar()
        {
            // Stays locked until Update reaches FrameControlavel.
            personagem.EstaControlavel = false;
            personagem.AplicarFisica(ImpulsoHorizontal, 0, Atrito, 0, 0, 0, true);
            telaLuta.InserirSpark(new Dash(personagem.Posicao, personagem.ViradoParaDireita), PosicaoNaCamada.Frente);

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            // Exact equality, so control returns only on that one frame; a value past the
            // animation's end never triggers it here.
            if (frameAtual == FrameControlavel)
                personagem.EstaControlavel = true;

            if (AnimacaoChegouAoFim())
            {
                // Zeroes impulse and friction so leftover dash speed does not carry into the next
                // state.
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                personagem.ControladorEstados.TrocarEstado("Abaixado");
            }
        }
    }
}
