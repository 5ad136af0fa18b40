/*
 * Standing guard loop for a character who is blocking. After a block it locks control for 15
 * frames and replays the guard animation, counting the lock down one frame per Update. It leaves
 * for DefenderEmPeFim once the opponent is no longer in an attacking state. A lock still running
 * in the crouching guard loop carries over when that loop is the current state at start-up.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Telas;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoDefenderEmPeCiclo : EstadoPersonagem
    {
        public EstadoDefenderEmPeCiclo(Personagem personagem)
			: base("DefenderEmPeCiclo", "Defesa01", personagem)
        {
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>() { "Especial2EmPe", "Especial1EmPe", "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar", "ContraAtacar", "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe", "PrepararDashTras", "PrepararDashFrente", "PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto", "DefenderAbaixadoCiclo", "DefenderEmPeInterromper", "Abaixar", "AndarFrente" };
        }

        protected override void OnInicializar()
        {
            // Reads the state that is current while this one starts. If it is the crouching guard
            // loop, its remaining lock frames are inherited, so switching between standing and
            // crouching guard cannot skip a block lock.
            if (personagem.ControladorEstados.EstadoAtual is EstadoDefenderAbaixadoCiclo)
            {
                FramesParaFicarControlavel = ((EstadoDefenderAbaixadoCiclo)personagem.ControladorEstados.EstadoAtual).FramesParaFicarControlavel;
            }
            else
            {
                FramesParaFicarControlavel = 0;
            }
            // With a count of 0 the character is controllable at once. Any positive count keeps
            // control off until Update brings it down to 0.
            personagem.EstaControlavel = FramesParaFicarControlavel == 0;
        }

        /// <summary>
        /// Frames left before control returns. 0 means no lock is active.
        /// </summary>
        public int FramesParaFicarControlavel { get; set; }

        protected override void OnDefendendo()
        {
            personagem.EstaControlavel = false;
            // Each new block resets the count to 15, even if a lock is already running. Example: a
            // block with 6 frames left sets the count back to 15.
            FramesParaFicarControlavel = 15;
            personagem.Sprite.ControladorAnimacoes.ReiniciarAnimacao(false, 1);
        }

        public override void Update(int frameAtual)
        {
            if (FramesParaFicarControlavel > 0)
            {
                // Control returns on the Update that brings the count from 1 to 0. Starting from
                // 15, that is the 15th Update after the block.
                FramesParaFicarControlavel--;
                if (FramesParaFicarControlavel == 0)
                {
                    personagem.EstaControlavel = true;
                }
            }

            personagem.AtualizarFisica();
            CorrigirLado();

            // The countdown runs before this check, so control can come back on the same frame the
            // guard ends. The opponent's state must be an EstadoPersonagem for the cast to
            // succeed.
            if (!((EstadoPersonagem)adversario.ControladorEstados.EstadoAtual).DeAtaque)
            {
                personagem.ControladorEstados.TrocarEstado("DefenderEmPeFim");
                return;
            }
        }
	}
}
