/*
 * A special-move state that only waits for its animation to finish and then returns the character
 * to Gingando. This class adds no entry, physics or sound logic of its own.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoEspecial2EmPeErro : EstadoPersonagem
    {
        public EstadoEspecial2EmPeErro(Personagem personagem) : base("Especial2EmPeErro", "XEspecial01Erra", personagem)
        {
            Especial = true;
        }

        public override void Update(int frameAtual)
        {
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
