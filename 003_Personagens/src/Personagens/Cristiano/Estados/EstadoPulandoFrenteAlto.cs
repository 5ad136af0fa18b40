/*
 * Drives a forward high jump. On entry it adds a takeoff spark (one kind from the ground, another
 * from a wall), keeps the character controllable and launches the body with the tuned impulses and
 * gravity. Each frame it then advances physics until the body reaches the ground height, where it
 * hands off to "Pousando" with a landing spark and sound. The tuning values are looked up in
 * Constantes.Cristiano by key on every access rather than cached.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoPulandoFrenteAlto : EstadoPersonagem
    {
        public EstadoPulandoFrenteAlto(Personagem personagem) : base("PulandoFrenteAlto", "PulaForte", personagem)
        {
        }

        private float Gravidade
        {
            get
            {
                return Constantes.Cristiano.Float("PulandoFrenteAlto.Gravidade");
            }
        }


        private float ImpulsoHorizontal
        {
            get
            {
                return Constantes.Cristiano.Float("PulandoFrenteAlto.ImpulsoHorizontal");
            }
        }

        private float ImpulsoVertical
        {
            get
            {
                return Constantes.Cristiano.Float("PulandoFrenteAlto.ImpulsoVertical");
            }
        }

        private float MultiplicadorDash
        {
            get
            {
                return Constantes.Cristiano.Float("PulandoFrenteAlto.MultiplicadorDash");
            }
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
            {
                new FalaEstado("UH6", 2)
            };
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
                       {
                           "Especial1NoAr",
                           "TrafBaixoNoAr",
                           "TrafFrenteNoAr",
                           "TrafTrasNoAr", 
                           "IniciarVoo",
                           "TrafNoAr", 
                           "PuloParedeDaDireita", 
                           "PuloParedeDaEsquerda"
                       };
        }

        protected override void OnInicializar()
        {
            // EstaNoChao still holds the previous state's value here, which is why this check runs
            // before it is set to false below. A jump entered while airborne gets the PuloParede
            // spark at the current position and facing instead of the ground spark.
            if (personagem.EstaNoChao)
            {
                telaLuta.InserirSpark(new Sparks.Pulo(personagem), PosicaoNaCamada.Frente);
            }
            else
            {
                telaLuta.InserirSpark(new Sparks.PuloParede(personagem.Posicao, personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
            }
            
            personagem.EstaControlavel = true;
            personagem.EstaNoChao = false;

            var impulsoHorizontal = ImpulsoHorizontal;
            // The horizontal impulse is scaled by MultiplicadorDash only when horizontal velocity
            // points the way the character faces. For example, facing right with Velocidade.X = 4
            // qualifies, while Velocidade.X = 0 or a velocity against the facing keeps the plain
            // impulse.
            if ((personagem.ViradoParaDireita && personagem.Velocidade.X > 0) || (!personagem.ViradoParaDireita && personagem.Velocidade.X < 0))
            {
                impulsoHorizontal *= MultiplicadorDash;
            }
            // The three middle arguments are passed as zero; only the impulses and gravity come
            // from the tuning keys.
            personagem.AplicarFisica(impulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            // Physics runs before the ground check, so landing is detected on the same Update that
            // carries the body to or past AlturaChao.
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                // The state switch comes first; the spark and landing sound below still run in
                // this same call.
                personagem.ControladorEstados.TrocarEstado("Pousando");

                telaLuta.InserirSpark(new Sparks.Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
