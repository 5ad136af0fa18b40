/*
 * Start of the crouching defense. It keeps the character controllable and calls
 * CorrigirLado(false) every frame. It leaves for DefenderAbaixadoFim once the adversary's current
 * state is not an attack. A successful defend switches to DefenderAbaixadoCiclo, marks that state
 * as Defendeu, and locks control with a 15-frame count.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoDefenderAbaixadoInicio : EstadoPersonagem
    {
        public EstadoDefenderAbaixadoInicio(Personagem personagem) : base("DefenderAbaixadoInicio", "DefesaBaixo00", personagem)
        {
        }

        /// <summary>
        /// Includes DefenderEmPeCiclo and DefenderAbaixadoInterromper, and has no Abaixar,
        /// AndarTras or DefenderAbaixado entry.
        /// </summary>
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
					"DefenderAbaixadoInterromper"
                };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
        }

        /// <summary>
        /// Both casts assume TrocarEstado left a DefenderAbaixadoCiclo state as current, and either
        /// cast throws InvalidCastException otherwise. The values are written to the new state, not
        /// this one, and the animation Update runs in the same frame as the switch.
        /// </summary>
        protected override void OnDefendendo()
        {
            personagem.ControladorEstados.TrocarEstado("DefenderAbaixadoCiclo");
            ((EstadoPersonagem)personagem.ControladorEstados.EstadoAtual).Defendeu = true;
            personagem.EstaControlavel = false;
            ((EstadoDefenderAbaixadoCiclo) personagem.ControladorEstados.EstadoAtual).FramesParaFicarControlavel = 15;
            personagem.Sprite.ControladorAnimacoes.Update();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();
            CorrigirLado(false);

            // Evita estados anteriores
            if (!((EstadoPersonagem)adversario.ControladorEstados.EstadoAtual).DeAtaque)
            {
                personagem.ControladorEstados.TrocarEstado("DefenderAbaixadoFim");
            }
        }
    }
}
