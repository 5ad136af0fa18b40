/*
 * Drives one entity's current state. TrocarEstado finalizes the outgoing state, looks up the new
 * one in the DepositoEstados, initializes it, switches the sprite animation, may play a voice
 * line, and then fast-forwards by calling Update. Update advances FrameAtual and hands it to the
 * state. Because FrameAtual is reset to 0 on every switch, the first Update a state receives
 * carries frame 1.
 */
using System;

using Zalvovo.Ecs;
using Zalvovo.Engine.ManuseioAnimacao;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Jogabilidade
{
    public class ControladorEstados
    {
        private readonly DepositoEstados depositoEstados;
        private readonly Random random;
        
        public Estado EstadoAtual { get; private set; }
        public int FrameAtual { get; private set; }
        public Entidade Entidade { get; private set; }
        public int ContadorMudancasEstado { get; private set; }

        public ControladorEstados(DepositoEstados depositoEstados, Entidade entidade)
        {
            this.depositoEstados = depositoEstados;
            this.Entidade = entidade;
            random = Servicos.Get<Random>();
        }

        /// <summary>
        /// frameInicial is how many Update calls run before returning; TrocarEstado("Voando", 1)
        /// gives the new state its frame 1 right away. A state's Update may itself call
        /// TrocarEstado, which resets FrameAtual for the state it switches to.
        /// </summary>
        public void TrocarEstado(string idEstado, int frameInicial = 0)
        {
            FrameAtual = 0;

            if (EstadoAtual != null)
            {
                EstadoAtual.Finalizar();
            }

            var novoEstado = depositoEstados.ObterEstado(idEstado);

            if (novoEstado == null)
            {
                throw new ArgumentException(String.Format("Estado não encontrado: {0}", idEstado));
            }

            novoEstado.Inicializar();
            EstadoAtual = novoEstado;
            ContadorMudancasEstado++;
            
            // With a null IdAnimacao the previous animation keeps playing, and the check below
            // throws only if no animation is current at all.
            if(EstadoAtual.IdAnimacao != null)
                Entidade.Sprite.ControladorAnimacoes.TrocarAnimacao(EstadoAtual.IdAnimacao, false, 0);

            ReproduzirFala();

            if (Entidade.Sprite.ControladorAnimacoes.AnimacaoAtual == null)
            {
                throw new ArgumentException(String.Format("Animação não encontrada: {0}", EstadoAtual.IdAnimacao));
            }

            for(int i = 0; i < frameInicial; i++)
            {
                Update();
            }
        }

        /// <summary>
        /// Picks one line uniformly at random from the state's list and plays nothing when the list
        /// is empty.
        /// </summary>
        private void ReproduzirFala()
        {
            if (EstadoAtual.FalasEstado.Count == 0)
                return;

            var falaSelecionada = EstadoAtual.FalasEstado[random.Next(EstadoAtual.FalasEstado.Count)];

            // Lines with Prioridade below 4 are dropped when Next(100) returns 71–99, so they play
            // about 71 times in 100; priority 4 and up always play.
            if (falaSelecionada.Prioridade < 4 && random.Next(100) > 70)
                return;

            Entidade.ControladorFalas.ReproduzirFala(falaSelecionada);
        }

        public void Update()
        {
			// Before the first TrocarEstado there is no state, and Update does nothing.
			if(EstadoAtual != null)
			{
				FrameAtual++;
				EstadoAtual.Update(FrameAtual);
			}
        }
    }
}
