/*
 * Landing state after a jump. On entry it marks the character grounded and controllable, stops all
 * motion, snaps her to floor height and corrects her facing. Each frame it corrects facing again
 * and returns to "Gingando" once the animation ends. While landing she may go straight into any of
 * the listed ground actions.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    using System.Collections.Generic;
    using Engine;
    using Jogabilidade;
    using Microsoft.Xna.Framework;

    public class EstadoPousando : EstadoPersonagem
    {
        public EstadoPousando(Personagem personagem) : base("Pousando", "Pulo02Pousa", personagem) { }
        
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string> { "Especial2EmPe", "Especial1EmPe", "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar", "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe", "PrepararDashTras", "PrepararDashFrente", "PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto", "DefenderAbaixada", "DefenderEmPe", "Abaixar", "AndarFrente", "AndarTras" };
        }
        
        protected override void OnInicializar()
        {
            personagem.EstaNoChao = true;
            personagem.EstaControlavel = true;

            // All-zero arguments mean no impulse and no gravity, so the jump's motion stops here.
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            // Jump states switch here once Y is at or past the floor, so Y may have overshot it.
            // Only X is kept.
            personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);

            CorrigirLado(false);
        }
        
        public override void Update(int frameAtual)
        {
            CorrigirLado(true);

            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
