/*
 * Plays Defesa03Quebra with control removed at entry, advances physics every frame, and returns to
 * "Gingando" when the animation ends. It does not override the follow-up action list.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoDefenderEmPeQuebrando : EstadoPersonagem
    {
        public EstadoDefenderEmPeQuebrando(Personagem personagem)
            : base("DefenderEmPeQuebrando", "Defesa03Quebra", personagem)
        {
        
        }

        //-----

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            if (AnimacaoChegouAoFim())
                personagem.ControladorEstados.TrocarEstado("Gingando");
        }
    }
}
