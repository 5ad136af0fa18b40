/*
 * Runs an uncontrollable animation that advances physics each frame and returns to Gingando when
 * it ends. Because physics keeps running, any velocity carried in from the previous state still
 * moves the character.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoCancelarTrafCimaEmPe : EstadoPersonagem
    {
        public EstadoCancelarTrafCimaEmPe(Personagem personagem) : base("CancelarTrafCimaEmPe", "XTrafCimaFinta", personagem) { }
        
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
