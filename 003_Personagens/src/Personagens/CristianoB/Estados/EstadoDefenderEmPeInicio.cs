/*
 * Opening state of the standing guard. Entering it makes the character controllable. Each Update
 * applies physics, turns the character to face the right way, and leaves for DefenderEmPeFim on
 * the first frame the opponent's state is not an attack. A blocked hit goes through OnDefendendo,
 * which moves to DefenderEmPeCiclo instead.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoDefenderEmPeInicio : EstadoPersonagem
    {
        public EstadoDefenderEmPeInicio(Personagem personagem) : base("DefenderEmPeInicio", "Defesa00", personagem)
        {
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string> { "Especial2EmPe", "Especial1EmPe", "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar", "TrafFrenteEmPe"
            , "TrafTrasEmPe", "TrafEmPe", "PrepararDashTras", "PrepararDashFrente", "PrepararPuloTras", "PrepararPuloFrente"
            , "PrepararPuloReto", "DefenderAbaixado", "DefenderEmPeInterromper", "Abaixar", "AndarFrente" };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
        }

        protected override void OnDefendendo()
        {
            // The casts below act on the state just switched to, so they must come after
            // TrocarEstado. Together they mark the new state as Defendeu, lock control and set its
            // FramesParaFicarControlavel to 15.
            personagem.ControladorEstados.TrocarEstado("DefenderEmPeCiclo", 1);
            ((EstadoPersonagem)personagem.ControladorEstados.EstadoAtual).Defendeu = true;
            personagem.EstaControlavel = false;
            ((EstadoDefenderEmPeCiclo)personagem.ControladorEstados.EstadoAtual).FramesParaFicarControlavel = 15;
            personagem.Sprite.ControladorAnimacoes.Update();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();
            CorrigirLado(false);
            // While the opponent is still in an attacking state the guard holds; otherwise this
            // frame ends it.
            if (((EstadoPersonagem)adversario.ControladorEstados.EstadoAtual).DeAtaque) return;
            personagem.ControladorEstados.TrocarEstado("DefenderEmPeFim", 1);
        }
    }
}
