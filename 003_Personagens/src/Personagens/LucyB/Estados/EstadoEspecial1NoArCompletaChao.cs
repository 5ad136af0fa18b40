/*
 * Ending of an airborne special that finishes on the ground. Entry removes control, then the state
 * runs no physics and only waits for its animation to end before switching to Gingando.
 */
namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    using Zalvovo.TrafMinimal.Jogabilidade;

    public class EstadoEspecial1NoArCompletaChao : EstadoPersonagem
    {
        public EstadoEspecial1NoArCompletaChao(Personagem personagem) : base(
            "Especial1NoArCompletaChao",
            "ZArEspecial01FimNoChao",
            personagem)
        {
        }

        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual)
        {
            if (this.AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
