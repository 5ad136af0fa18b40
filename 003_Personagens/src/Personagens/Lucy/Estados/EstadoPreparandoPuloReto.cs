using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Personagens;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    /// <summary>
    /// Straight-jump startup. Input is read on frame 3, and on frame 4 it becomes the high or the
    /// low straight jump.
    /// </summary>
    public class EstadoPreparandoPuloReto : EstadoPersonagem
    {
        public EstadoPreparandoPuloReto(Personagem personagem)
            : base("PreparandoPuloReto", "Pular00Prepara", personagem)
        {
            
        }

        //-----

        private bool puloAlto = false;

        //-----
        
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            // Only TrafCimaEmPe may interrupt the startup.
            return new List<string> { "TrafCimaEmPe" };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            CorrigirLado(false);
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            if (frameAtual == 3)            
                puloAlto = GetDirecionalVerticalSegurado() == DirecionalSegurado.Cima;     //Como vou trocar o estado apenas no q4, fica "gostoso" do jeito q tá. Não leio o estado direto no 4 porq o cara pode tar prum lado e no frame de trocar pro outro (tipo ficar travado andando pra frente e no ataque pra trás), aí ele interpretaria o errado.
            
            // Unless Cima was held on frame 3, the low jump is chosen.
            if (frameAtual == 4)
                personagem.ControladorEstados.TrocarEstado(puloAlto ? "PulandoRetoAlto" : "PulandoRetoBaixo");            
        }
    }
}
