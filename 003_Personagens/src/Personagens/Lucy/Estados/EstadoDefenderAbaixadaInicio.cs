/*
 * Starts Lucy's crouching guard while keeping her controllable. Each frame it runs physics, calls
 * CorrigirLado(false), and moves to DefenderAbaixadaFim as soon as the adversary's state is no
 * longer an attack. When a block happens, it hands over to DefenderAbaixadaCiclo with control off
 * and sets that state's FramesParaFicarControlavel to 15.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoDefenderAbaixadaInicio : EstadoPersonagem
    {
        public EstadoDefenderAbaixadaInicio(Personagem personagem) : base("DefenderAbaixadaInicio", "DefesaBaixo00", personagem)
        {
        }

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
                           "DefenderAbaixadaInterromper"
                       };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
        }

        protected override void OnDefendendo()
        {
            // The switch must come first, because the cast that follows reads EstadoAtual, which
            // is the cycle state only after TrocarEstado. Swapping the order would cast this start
            // state and throw.
            personagem.ControladorEstados.TrocarEstado("DefenderAbaixadaCiclo", 1);
            personagem.EstaControlavel = false;
            ((EstadoDefenderAbaixadaCiclo)personagem.ControladorEstados.EstadoAtual).FramesParaFicarControlavel = 15;
            // Advances the sprite's animation controller immediately, within the same call.
            personagem.Sprite.ControladorAnimacoes.Update();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            CorrigirLado(false);

            // The adversary's state is cast to EstadoPersonagem and checked every frame; a
            // non-attacking state ends the guard.
            if (!((EstadoPersonagem)adversario.ControladorEstados.EstadoAtual).DeAtaque)
            {
                personagem.ControladorEstados.TrocarEstado("DefenderAbaixadaFim", 1);
            }
        }
    }
}
