/*
 * Lucy's intro state. On entry it takes control away from her. On the configured speech frame it
 * plays a line chosen by the opponent: a fixed line against PersonagemCristiano or
 * PersonagemLucyB, and otherwise a random pick from a two-entry pool. At frame 189 it hands over
 * to the "Gingando" state.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    using Engine;
    using Jogabilidade;
    using New;
    using Som;

    public class EstadoApresentacao1 : EstadoPersonagem
    {
        /// <summary>
        /// The random pool, used only when the opponent is neither of the two special-cased types.
        /// </summary>
        private readonly FalaEstado[] falas =
        {
            new FalaEstado("047", 5),
            new FalaEstado("048", 5),
        };

        private readonly FalaEstado falaCristiano = new FalaEstado("050", 4);
        private readonly FalaEstado falaLucyB = new FalaEstado("051", 4);
               
        public EstadoApresentacao1(Personagem personagem) : base("Apresentacao1", "ApresentacaoPlayer01", personagem) { }

        private float FrameFala
        {
            get { return Constantes.Lucy.Float("Apresentacao1.FrameFala"); }
        }
        
        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual)
        {
            // The float from the constants is compared for equality with an integer frame. The
            // line fires on exactly one frame, and only if the configured value is a whole number.
            if (frameAtual == FrameFala)
            {
                if (adversario is PersonagemCristiano)
                {
                    personagem.ControladorFalas.ReproduzirFala(falaCristiano);
                }
                else if (adversario is PersonagemLucyB)
                {
                    personagem.ControladorFalas.ReproduzirFala(falaLucyB);
                }
                else
                {
                    ReproduzirFala();
                }
            }

            // Fixed end of the intro, independent of FrameFala and of whether a line played.
            if (frameAtual == 189)
            {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }

        private void ReproduzirFala()
        {
            // For this two-entry array, Next returns 0 or 1. It uses the shared Random service
            // rather than a local generator.
            var iFala = Servicos.Get<System.Random>().Next(falas.Length);
            var fala = falas[iFala];

            personagem.ControladorFalas.ReproduzirFala(fala);
        }
    }
}
