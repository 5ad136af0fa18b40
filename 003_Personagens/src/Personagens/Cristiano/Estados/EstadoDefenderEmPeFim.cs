/*
 * Cristiano's standing block recovery state. On entry it gives control back to the player. Each
 * frame it advances physics and turns the character toward the opponent, and once the "Defesa02"
 * animation ends it switches to "Gingando". Its follow-up list leaves out "ContraAtacar" and has
 * "DefenderEmPeCiclo" where the looping block state has "DefenderEmPeInterromper", so a block can
 * start again from here.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoDefenderEmPeFim : EstadoPersonagem
    {
        public EstadoDefenderEmPeFim(Personagem personagem) : base("DefenderEmPeFim", "Defesa02", personagem) { }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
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
                "DefenderAbaixadoCiclo",
                "DefenderEmPeCiclo",
                "Abaixar",
                "AndarFrente",
            };
        }

        /// <summary>
        /// Unlike the looping block state, control comes back at once, with no frame countdown
        /// carried over from the previous state.
        /// </summary>
        protected override void OnInicializar()
        {
            // Torna o personagem controlável
            personagem.EstaControlavel = true;
        }

        /// <summary>
        /// The only way out is the end of the animation; the opponent's state is not checked here.
        /// </summary>
        public override void Update(int frameAtual)
        {
            // Move o personagem
            personagem.AtualizarFisica();


            // Corrige para olhar para o adversário
            CorrigirLado(false);


            // Chegou no fim da animação?
            if (AnimacaoChegouAoFim())
                personagem.ControladorEstados.TrocarEstado("Gingando");
        }
    }
}
