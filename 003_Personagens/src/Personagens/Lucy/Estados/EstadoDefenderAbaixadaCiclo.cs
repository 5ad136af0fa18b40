/*
 * Crouching guard loop for Lucy. It keeps a frame countdown for how long the character stays
 * uncontrollable after blocking. It faces the opponent each frame and ends the guard once the
 * opponent's current state is no longer an attack.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoDefenderAbaixadaCiclo : EstadoPersonagem
    {
        public EstadoDefenderAbaixadaCiclo(Personagem personagem)
            : base("DefenderAbaixadaCiclo", "DefesaBaixo01", personagem)
        { }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "Especial2EmPe",
                "Especial1EmPe",
                "TrafBaixoTrasEmPe",
                "TrafBaixoEmPe",
                "TrafCimaEmPe",
                "Agarrar",
                "ContraAtacar",
                "TrafFrenteEmPe",
                "TrafTrasEmPe",
                "TrafEmPe",
                "PrepararDashTras",
                "PrepararDashFrente",
                "PrepararPuloTras",
                "PrepararPuloFrente",
                "PrepararPuloReto",
                "AndarFrente",
                "DefenderEmPeCiclo",
                "DefenderAbaixadaInterromper"
            };
        }

        protected override void OnInicializar()
        {
            // If the controller's current state is EstadoDefenderEmPeCiclo, its remaining lockout
            // carries over here.
            if (personagem.ControladorEstados.EstadoAtual is EstadoDefenderEmPeCiclo)
            {
                FramesParaFicarControlavel = ((EstadoDefenderEmPeCiclo)personagem.ControladorEstados.EstadoAtual).FramesParaFicarControlavel;
            }
            else
            {
                FramesParaFicarControlavel = 0;
            }

            // The character is controllable only when no lockout is left.
            personagem.EstaControlavel = FramesParaFicarControlavel == 0;
        }

        /// <summary>
        /// Counts the frames left before control returns; 0 means none are left.
        /// </summary>
        public int FramesParaFicarControlavel
        {
            get;
            set;
        }

        protected override void OnDefendendo()
        {
            personagem.EstaControlavel = false;
            // Each blocked hit restarts the lockout at 15 frames, even if some frames were still
            // left.
            FramesParaFicarControlavel = 15;
        }

        public override void Update(int frameAtual)
        {
            // Starting from 15, the fifteenth Update brings the count to 0 and gives control back.
            if (FramesParaFicarControlavel > 0)
            {
                FramesParaFicarControlavel--;
                if (FramesParaFicarControlavel == 0)
                {
                    personagem.EstaControlavel = true;
                }
            }

            personagem.AtualizarFisica();
            CorrigirLado(false);

            // The cast requires the opponent's current state to be an EstadoPersonagem.
            if (!((EstadoPersonagem)adversario.ControladorEstados.EstadoAtual).DeAtaque)
            {
                personagem.ControladorEstados.TrocarEstado("DefenderAbaixadaFim");
            }
        }
    }
}
