/*
 * Plays AbaixaFim with control on and all physics inputs zeroed at entry. CorrigirLado runs every
 * frame, and the state switches to "Gingando" when the animation ends. Because control stays on
 * throughout, checks on EstaControlavel for the listed ground actions, InterromperLevantar among
 * them, can pass before the animation finishes.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoLevantandoAbaixada : EstadoPersonagem
    {
        public EstadoLevantandoAbaixada(Personagem personagem)
            : base("LevantandoAbaixada", "AbaixaFim", personagem)
        {
            
        }

        //-----

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string> { "Especial2EmPe", "Especial1EmPe", "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar", "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe", "PrepararDashFrente", "PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto", "DefenderAbaixada", "DefenderEmPe", "AndarFrente", "AndarTras", "InterromperLevantar" };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
        }

        public override void Update(int frameAtual)
        {
            // Side correction repeats on every frame of the animation, not only at entry.
            CorrigirLado(false);

            if (AnimacaoChegouAoFim())
                personagem.ControladorEstados.TrocarEstado("Gingando");            
        }
    }
}
